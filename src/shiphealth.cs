/*
 * Tracks the player ship's health, shield and lives, and applies every collision and pickup
 * through one trigger handler that branches on the other collider's tag. Start loads lives, score
 * and ship choice from PlayerPrefs and hides all cannon models. OnTriggerEnter applies damage
 * (shield first, then health), handles death, and starts timed effects such as traps, god mode and
 * cannons. Coroutines end those effects by resetting the shared fields trap, bGodMode,
 * SingleCannons and bTimerOn. Update drives the on-screen countdowns through GameTimer and
 * schedules the once-per-second health drain. On death the lives, score and level are written back
 * to PlayerPrefs before a scene is loaded.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime.DynamicDispatching;
using UnityEngine;
using Converter = System.Converter<object, object>;
using EventHandler = System.EventHandler<System.EventArgs>;
using Object = UnityEngine.Object;
using Array = System.Array;
using Delegate = System.Delegate;
using System.Runtime.CompilerServices;
using UnityScript.Lang;

[Serializable]
public class shiphealth : MonoBehaviour
{
	#region Instance variables
	public GameObject explosion;
	public GameObject gameOverText;
	/// <summary>
	/// Start overwrites this for ship choices 1 to 3; any other choice keeps the inspector value.
	/// Health pickups only add while it is below 100 and clamp it to 100.
	/// </summary>
	public int PlayerHealth = 100;
	/// <summary>
	/// Absorbs collision and bullet damage before health does; shield pickups clamp it to 100.
	/// </summary>
	public int PlayerShield;
	public bool bGodMode;
	/// <summary>
	/// Shared by the god-mode and cannon countdowns. Whichever ending coroutine runs first sets it
	/// false, which stops GameTimer from updating both PowerTimer and CanonPowerTimer.
	/// </summary>
	public bool bTimerOn;
	/// <summary>
	/// Switched on and off through reflection on its "enabled" property when god mode starts and
	/// ends.
	/// </summary>
	Component halo;
	GameObject RedHalo;
	float StartTime;
	float CanonStartTime;
	public int PowerTimer;
	public int CanonPowerTimer;
	/// <summary>
	/// God-mode length in seconds, taken from the pickup; also the base that PowerTimer counts down
	/// from.
	/// </summary>
	int TimerStop;
	int CanonTimerStop;
	public AudioClip HealthSound;
	public AudioClip ShieldSound;
	public AudioClip GodOnSound;
	public AudioClip GodOffSound;
	public AudioClip HitSound;
	public AudioClip ExplodeSound;
	public AudioClip GetWeaponSound;
	public AudioClip ExtraPowerSound;
	public int MaxLives = 3;
	bool bBomb;
	public int SingleCannons;
	/// <summary>
	/// 0 means no trap is active. Values 1 and 2 scale incoming damage, 5 blocks the weapon system,
	/// and 6 and 7 change ship speed. The value also indexes TrapSounds at trap - 1.
	/// </summary>
	int trap;
	public AudioClip[] TrapSounds;
	public GameObject Canon1a;
	public GameObject Canon1b;
	public GameObject Canon1c;
	public GameObject Canon1d;
	public GameObject Canon1e;
	public GameObject Canon1f;
	public GameObject Canon1g;
	public GameObject Canon2a;
	public GameObject Canon2b;
	public GameObject Canon2c;
	public GameObject Canon2d;
	public GameObject Canon2e;
	public GameObject Canon2f;
	public GameObject Canon2g;
	public GameObject TripleCanona;
	public GameObject TripleCanonb;
	public GameObject HitSparks;
	/// <summary>
	/// Set on a hit and cleared 0.5 s later, so hit sound and sparks play at most once per window.
	/// </summary>
	public bool bChispa;
	GameObject SmokeMasterUP;
	GameObject SmokeMasterDOWN;
	int PlayerShip;
	/// <summary>
	/// Stays 0 for a ship choice outside 1 to 3.
	/// </summary>
	int ImpactDamage;
	int TotalDamage;
	int bulletTotalDamage;
	public GameObject MensajeTrampa;
	public GameObject MensajePower;
	/// <summary>
	/// The two drain sources are independent, but both subtract the single shared HealthLeech.
	/// </summary>
	bool bLeechingHealth;
	bool bLeechingHealth2;
	bool bPainfull;
	bool bPainfull2;
	int HealthLeech;
	/// <summary>
	/// Kept so a god-mode pickup can stop this trap's timer before it expires.
	/// </summary>
	IEnumerator TrapTimer;
	/// <summary>
	/// 0 means no extra power is held; a new ExtraPower pickup is only taken while it is 0.
	/// </summary>
	public int ExtraPower;
	#endregion
	
	public virtual void Start()
	{
		gameOverText.active = false;
		RedHalo = GameObject.Find("RedHalo");
		RedHalo.active = false;
		// The Halo component is looked up by name and disabled through reflection so the ship
		// starts without its glow.
		halo = GetComponent("Halo");
		((object) halo).GetType().GetProperty("enabled").SetValue(((object) halo), false, null);
		// A stored lives value of 0 is read as a fresh game: lives reset to 3 and score to 0. The
		// same thing happens to a game saved with 0 lives left after game over.
		MaxLives = PlayerPrefs.GetInt("TempLives");
		if (MaxLives == 0)
		{
			PlayerPrefs.SetInt("TempLives", 3);
			PlayerPrefs.SetInt("TempScore", 0);
			PlayerPrefs.Save();
			MaxLives = 3;
		}
		// A saved score is restored only when it is positive.
		if (PlayerPrefs.GetInt("TempScore") > 0)
		{
			((ScoreManager) gameObject.GetComponent(typeof(ScoreManager))).wScore = PlayerPrefs.GetInt("TempScore");
		}
		PlayerShip = PlayerPrefs.GetInt("PlayerShip");
		// Ship choice sets health and collision damage. For example, ship 2 has 80 health and
		// takes 20 per enemy hit, so with no shield four hits bring it to 0 and destroy it. Under
		// trap 1 each hit deals 60, so two hits are enough.
		if (PlayerShip == 3)
		{
			ImpactDamage = 7;
			PlayerHealth = 120;
		}
		if (PlayerShip == 2)
		{
			ImpactDamage = 20;
			PlayerHealth = 80;
		}
		if (PlayerShip == 1)
		{
			ImpactDamage = 14;
			PlayerHealth = 100;
		}
		// Hides every cannon renderer so the ship starts with no cannon pickup showing.
		DeactivateSingleCannons();
		DeactivateTripleCanons();
	}
	
	public virtual void Update()
	{
		if (bTimerOn)
		{
			GameTimer();
		}
		// The bPainfull flags allow only one pending ShipPain coroutine per source. That caps the
		// drain at HealthLeech per second for each active source.
		if (bLeechingHealth && !bPainfull)
		{
			bPainfull = true;
			StartCoroutine(ShipPain());
		}
		if (bLeechingHealth2 && !bPainfull2)
		{
			bPainfull2 = true;
			StartCoroutine(ShipPain2());
		}
	}
	
	/// <summary>
	/// Subtracts HealthLeech after a one-second wait, then clears bPainfull so Update can schedule
	/// the next tick. HealthLeech is read when the wait ends, so a change made during the wait
	/// applies to that tick.
	/// </summary>
	public virtual IEnumerator ShipPain()
	{
		yield return new WaitForSeconds(1);
		PlayerHealth -= HealthLeech;
		bPainfull = false;
	}
	
	public virtual IEnumerator ShipPain2()
	{
		yield return new WaitForSeconds(1);
		PlayerHealth -= HealthLeech;
		bPainfull2 = false;
	}
	
	/// <summary>
	/// Turns the first drain source on or off and sets the shared drain amount.
	/// </summary>
	public virtual void ActivateLeech(bool DoActivate, int iLeech)
	{
		bLeechingHealth = DoActivate;
		HealthLeech = iLeech;
	}
	
	/// <summary>
	/// Also writes HealthLeech, so the last call to either ActivateLeech method sets the amount
	/// that both sources subtract.
	/// </summary>
	public virtual void ActivateLeech2(bool DoActivate, int iLeech)
	{
		bLeechingHealth2 = DoActivate;
		HealthLeech = iLeech;
	}
	
	/// <summary>
	/// Runs as a coroutine so that the half-second wait at the end can clear bChispa. The tag
	/// checks are separate ifs and are tested one after another.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		bool bDamageRemain = false;
		int TempDamage = 0;
		if (!bGodMode)
		{
			// Damage is applied only outside god mode.
			if (other.tag == "enemy"
				|| other.tag == "enemybullet")
			{
				// Trap 1 triples collision damage and trap 2 quadruples it. With ImpactDamage 14
				// that gives 14, 42 and 56 for traps 0, 1 and 2. Any other trap number leaves
				// TotalDamage as an earlier hit set it.
				if (trap == 1)
				{
					TotalDamage = ImpactDamage + ImpactDamage * 2;
				}
				if (trap == 2)
				{
					TotalDamage = ImpactDamage + ImpactDamage * 3;
				}
				if (trap == 0)
				{
					TotalDamage = ImpactDamage;
				}
				// The shield soaks damage first, and any excess is carried in TempDamage and taken
				// from health below.
				if (PlayerShield > 0)
				{
					if (other.tag == "enemy")
					{
						// The test is shield >= damage. With shield 10 and TotalDamage 14,
						// TempDamage becomes 4, the shield drops to 0 and health loses 4. With
						// shield 14 the shield drops to 0 and health is untouched.
						if (PlayerShield > TotalDamage - 1)
						{
							PlayerShield -= TotalDamage;
						}
						else
						{
							TempDamage = TotalDamage - PlayerShield;
							PlayerShield -= TotalDamage - TempDamage;
							bDamageRemain = true;
						}
					}
					else
					{
						// Bullet damage comes from the bullet's BulletDamage component and is
						// scaled by 2 under trap 1 and by 3 under trap 2.
						if (trap == 0)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage;
						}
						if (trap == 1)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage * 2;
						}
						if (trap == 2)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage * 3;
						}
						// The test is strict here. A shield equal to the bullet damage takes the
						// else branch, where TempDamage is 0 and the shield ends at 0.
						if (PlayerShield > bulletTotalDamage)
						{
							PlayerShield -= bulletTotalDamage;
						}
						else
						{
							TempDamage = bulletTotalDamage - PlayerShield;
							PlayerShield -= bulletTotalDamage - TempDamage;
							bDamageRemain = true;
						}
					}
				}
				else if (PlayerHealth > 0)
				{
					// With no shield, an enemy collision also adds one point to the score.
					if (other.tag == "enemy")
					{
						PlayerHealth -= TotalDamage;
						((ScoreManager) gameObject.GetComponent(typeof(ScoreManager))).wScore = ((ScoreManager) gameObject.GetComponent(typeof(ScoreManager))).wScore + 1;
					}
					else
					{
						if (trap == 0)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage;
						}
						if (trap == 1)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage * 2;
						}
						if (trap == 2)
						{
							bulletTotalDamage = ((BulletDamage) other.GetComponent(typeof(BulletDamage))).Damage * 3;
						}
						PlayerHealth -= bulletTotalDamage;
					}
				}
				// Applies shield overflow to health after the shield has been drained.
				if (bDamageRemain)
				{
					PlayerHealth -= TempDamage;
					bDamageRemain = false;
					TempDamage = 0;
				}
				if (!bChispa)
				{
					bChispa = true;
					audio.PlayOneShot(HitSound);
					Instantiate(HitSparks, other.transform.position, Quaternion.Euler(-90, UnityEngine.Random.Range(-180, +180), 0));
				}
				// Health below 1 costs a life. If lives remain, the state is saved and death()
				// reloads the current scene. Otherwise the state is saved and scene index 6 is
				// loaded.
				if (PlayerHealth < 1)
				{
					Instantiate(explosion, other.transform.position, Quaternion.Euler(-90, UnityEngine.Random.Range(-180, +180), 0));
					audio.PlayOneShot(ExplodeSound);
					MaxLives--;
					if (MaxLives > 0)
					{
						PlayerPrefs.SetInt("TempLives", MaxLives);
						PlayerPrefs.SetInt("TempScore", ((ScoreManager) gameObject.GetComponent(typeof(ScoreManager))).wScore);
						PlayerPrefs.SetInt("TempLevel", ((experiencemanager) gameObject.GetComponent(typeof(experiencemanager))).level);
						PlayerPrefs.Save();
						StartCoroutine(death());
					}
					else
					{
						PlayerPrefs.SetInt("TempLives", MaxLives);
						PlayerPrefs.SetInt("TempScore", ((ScoreManager) gameObject.GetComponent(typeof(ScoreManager))).wScore);
						PlayerPrefs.SetInt("TempLevel", ((experiencemanager) gameObject.GetComponent(typeof(experiencemanager))).level);
						PlayerPrefs.Save();
						collider.enabled = false;
						Application.LoadLevel(6);
					}
				}
			}
		}
		// A trap pickup is ignored while another trap is active. TrapSounds must hold an entry for
		// each trap number, starting from index 0 for trap 1.
		if (other.tag == "trap" && trap == 0)
		{
			trap = ((Trap_Code) other.gameObject.GetComponent(typeof(Trap_Code))).HidenTrap;
			((playercontrols) GetComponent(typeof(playercontrols))).trap = trap;
			audio.PlayOneShot(TrapSounds[trap - 1]);
			((TrapMessage) MensajeTrampa.GetComponent(typeof(TrapMessage))).CambioImagen(trap);
			MensajeTrampa.active = true;
			// Trap 5 blocks the weapon system, and traps 6 and 7 set ship speed to 0.5 or 50.
			// DeactivateTrap undoes all of these after 15 seconds.
			if (trap == 5)
			{
				((weaponsystem) gameObject.GetComponent(typeof(weaponsystem))).Traped = true;
			}
			if (trap == 6)
			{
				((playercontrols) gameObject.GetComponent(typeof(playercontrols))).shipSpeed = 0.5f;
			}
			if (trap == 7)
			{
				((playercontrols) gameObject.GetComponent(typeof(playercontrols))).shipSpeed = 50;
			}
			StartCoroutine(ApagaMensajeTrampa());
			((Trap_Code) other.gameObject.GetComponent(typeof(Trap_Code))).RemovePickup();
			RedHalo.active = true;
			TrapTimer = DeactivateTrap();
			StartCoroutine(TrapTimer);
		}
		if (other.tag == "ExtraPower" && ExtraPower == 0)
		{
			ExtraPower = ((ExtraPowers_Script) other.gameObject.GetComponent(typeof(ExtraPowers_Script))).ExtraPower;
			audio.PlayOneShot(ExtraPowerSound);
			((ExtraPowers_Script) other.gameObject.GetComponent(typeof(ExtraPowers_Script))).RemovePickup();
		}
		// For example, health 90 plus a pickup worth 25 gives 115, which is clamped to 100.
		if (other.tag == "health" && PlayerHealth < 100)
		{
			audio.PlayOneShot(HealthSound);
			PlayerHealth += ((GenerateHealth) other.gameObject.GetComponent(typeof(GenerateHealth))).CurrentHealth;
			((GenerateHealth) other.gameObject.GetComponent(typeof(GenerateHealth))).RemoveHealthPickup();
			if (PlayerHealth > 100)
			{
				PlayerHealth = 100;
			}
		}
		if (other.tag == "shield" && PlayerShield < 100)
		{
			audio.PlayOneShot(ShieldSound);
			PlayerShield += ((ShieldPowerCode) other.gameObject.GetComponent(typeof(ShieldPowerCode))).CurrentShield;
			((ShieldPowerCode) other.gameObject.GetComponent(typeof(ShieldPowerCode))).RemoveShieldPickup();
			if (PlayerShield > 100)
			{
				PlayerShield = 100;
			}
		}
		// The pickup is removed even when god mode is already active, but its timer and effects
		// only start when it is not.
		if (other.tag == "godmode")
		{
			if (!bGodMode)
			{
				// A god-mode pickup clears only the damage traps 1 and 2, and stops their timer so
				// that it can't end a later trap early. Speed and weapon traps stay until
				// DeactivateTrap runs.
				if (trap == 1 
					|| trap == 2)
				{
					StopCoroutine(TrapTimer);
					trap = 0;
					((playercontrols) GetComponent(typeof(playercontrols))).trap = trap;
					RedHalo.active = false;
				}
				// StartTime is the reference that GameTimer uses for the PowerTimer countdown.
				StartTime = Time.time;
				bGodMode = true;
				bTimerOn = true;
				audio.PlayOneShot(GodOnSound);
				TimerStop = ((GodPowerCode) other.GetComponent(typeof(GodPowerCode))).GodModeTime;
				((object) halo).GetType().GetProperty("enabled").SetValue(((object) halo), true, null);
				StartCoroutine(DeactivateGodMode());
			}
			((GodPowerCode) other.GetComponent(typeof(GodPowerCode))).RemoveGodPickup();
		}
		if (other.tag == "bomb")
		{
			// bBomb is set and cleared within this same call, so it is false again before the next
			// trigger.
			if (!bBomb)
			{
				DestroyEveryThing();
				bBomb = true;
				((BombCode) other.GetComponent(typeof(BombCode))).RemovePickup();
				bBomb = false;
			}
		}
		// A cannon pickup is taken only while no cannon is active. SingleCannons records the kind:
		// 1 or 2 for single sets, 3 or 4 for triple sets.
		if (other.tag == "onecanona")
		{
			if (SingleCannons == 0)
			{
				CanonStartTime = Time.time;
				bTimerOn = true;
				ActivateSingleCannon(1);
				SingleCannons = 1;
				CanonTimerStop = ((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).SingleCanonTime;
				((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).RemovePickup();
				audio.PlayOneShot(GetWeaponSound);
				StartCoroutine(DeactivateCanon());
			}
		}
		if (other.tag == "onecanonb")
		{
			if (SingleCannons == 0)
			{
				CanonStartTime = Time.time;
				bTimerOn = true;
				ActivateSingleCannon(2);
				SingleCannons = 2;
				CanonTimerStop = ((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).SingleCanonTime;
				((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).RemovePickup();
				audio.PlayOneShot(GetWeaponSound);
				StartCoroutine(DeactivateCanon());
			}
		}
		// Triple-cannon pickups also read their duration from a SingleCanonPickup component.
		if (other.tag == "triplecanona")
		{
			if (SingleCannons == 0)
			{
				CanonStartTime = Time.time;
				bTimerOn = true;
				ActivateTripleCannon(3);
				SingleCannons = 3;
				CanonTimerStop = ((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).SingleCanonTime;
				((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).RemovePickup();
				audio.PlayOneShot(GetWeaponSound);
				StartCoroutine(DeactivateTripleCanon());
			}
		}
		if (other.tag == "triplecanonb")
		{
			if (SingleCannons == 0)
			{
				CanonStartTime = Time.time;
				bTimerOn = true;
				ActivateTripleCannon(4);
				SingleCannons = 4;
				CanonTimerStop = ((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).SingleCanonTime;
				((SingleCanonPickup) other.GetComponent(typeof(SingleCanonPickup))).RemovePickup();
				audio.PlayOneShot(GetWeaponSound);
				StartCoroutine(DeactivateTripleCanon());
			}
		}
		// After half a second, hit sound and sparks can play again.
		yield return new WaitForSeconds(0.5f);
		bChispa = false;
	}
	
	/// <summary>
	/// Hides the trap message two seconds after it was shown.
	/// </summary>
	public virtual IEnumerator ApagaMensajeTrampa()
	{
		yield return new WaitForSeconds(2);
		MensajeTrampa.active = false;
	}
	
	/// <summary>
	/// Sets the power message image for Poder and shows it; ApagaMensajePower hides it two seconds
	/// later.
	/// </summary>
	public virtual void ActivaMensajePower(int Poder)
	{
		((MensajePowerScript) MensajePower.GetComponent(typeof(MensajePowerScript))).CambioImagen(Poder);
		MensajePower.SetActive(true);
		StartCoroutine(ApagaMensajePower());
	}
	
	public virtual IEnumerator ApagaMensajePower()
	{
		yield return new WaitForSeconds(2);
		MensajePower.SetActive(false);
	}
	
	/// <summary>
	/// Disables controls, weapons, the renderer of the object named "fire" and this collider, so no
	/// further triggers arrive. It then shows the game-over text and reloads the current scene by
	/// name after three seconds. Start reads the saved lives in the new scene.
	/// </summary>
	public virtual IEnumerator death()
	{
		playercontrols playerControls = (playercontrols) gameObject.GetComponent(typeof(playercontrols));
		weaponsystem weaponSystem = (weaponsystem) gameObject.GetComponent(typeof(weaponsystem));
		GameObject fire = GameObject.Find("fire");
		playerControls.enabled = false;
		weaponSystem.enabled = false;
		fire.renderer.enabled = false;
		collider.enabled = false;
		gameOverText.active = true;
		yield return new WaitForSeconds(3);
		string lvlName = Application.loadedLevelName;
		Application.LoadLevel(lvlName);
	}
	
	/// <summary>
	/// Waits for the duration read from the god-mode pickup, then removes invulnerability, the
	/// countdown flag and the halo.
	/// </summary>
	public virtual IEnumerator DeactivateGodMode()
	{
		yield return new WaitForSeconds(TimerStop);
		bGodMode = false;
		bTimerOn = false;
		audio.PlayOneShot(GodOffSound);
		((object) halo).GetType().GetProperty("enabled").SetValue(((object) halo), false, null);
	}
	
	/// <summary>
	/// Resetting SingleCannons to 0 lets the next cannon pickup be taken.
	/// </summary>
	public virtual IEnumerator DeactivateCanon()
	{
		yield return new WaitForSeconds(CanonTimerStop);
		bTimerOn = false;
		DeactivateSingleCannons();
		SingleCannons = 0;
	}
	
	public virtual IEnumerator DeactivateTripleCanon()
	{
		yield return new WaitForSeconds(CanonTimerStop);
		bTimerOn = false;
		DeactivateTripleCanons();
		SingleCannons = 0;
	}
	
	/// <summary>
	/// Computes remaining whole seconds. For example, with TimerStop 10, StartTime 3.0 and time
	/// 7.6, elapsed truncates to 4 and PowerTimer becomes 6. The cannon countdown is computed only
	/// while a cannon is active.
	/// </summary>
	public virtual void GameTimer()
	{
		int tmpTime = 0;
		int tmpTime2 = 0;
		tmpTime = (int) Mathf.Abs(StartTime - Time.time);
		PowerTimer = TimerStop - tmpTime;
		if (SingleCannons > 0)
		{
			tmpTime2 = (int) Mathf.Abs(CanonStartTime - Time.time);
			CanonPowerTimer = CanonTimerStop - tmpTime2;
		}
	}
	
	/// <summary>
	/// Sends "hit" with 100 to every object tagged enemy and "destroyBullet" to every object tagged
	/// enemybullet.
	/// </summary>
	public virtual void DestroyEveryThing()
	{
		GameObject[] Enemys = null;
		Enemys = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i].SendMessage("hit", 100);
		}
		GameObject[] EBullets = null;
		EBullets = GameObject.FindGameObjectsWithTag("enemybullet");
		for (int y = 0; y < EBullets.Length; y++)
		{
			EBullets[y].SendMessage("destroyBullet");
		}
	}
	
	public virtual void ActivateNoShotEnemys()
	{
		// The integer Random.Range excludes the upper bound, so pattern is 1 to 25, and every
		// enemy receives the same value.
		int pattern = UnityEngine.Random.Range(1, 26);
		GameObject[] Enemys = null;
		Enemys = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i].SendMessage("NoShot", pattern);
		}
	}
	
	public virtual void FreezeEnemys()
	{
		int pattern = UnityEngine.Random.Range(1, 26);
		GameObject[] Enemys = null;
		Enemys = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < Enemys.Length; i++)
		{
			Enemys[i].SendMessage("Freeze", pattern);
		}
		// The same pattern is passed to the spawner's NoSpawn coroutine, which runs on this
		// component.
		StartCoroutine(((enemyspawner) (GameObject.Find("enemyspawner")).GetComponent(typeof(enemyspawner))).NoSpawn(pattern));
	}
	
	/// <summary>
	/// Hides both single-cannon sets, seven renderers each.
	/// </summary>
	public virtual void DeactivateSingleCannons()
	{
		Canon1a.renderer.enabled = false;
		Canon1b.renderer.enabled = false;
		Canon1c.renderer.enabled = false;
		Canon1d.renderer.enabled = false;
		Canon1e.renderer.enabled = false;
		Canon1f.renderer.enabled = false;
		Canon1g.renderer.enabled = false;
		Canon2a.renderer.enabled = false;
		Canon2b.renderer.enabled = false;
		Canon2c.renderer.enabled = false;
		Canon2d.renderer.enabled = false;
		Canon2e.renderer.enabled = false;
		Canon2f.renderer.enabled = false;
		Canon2g.renderer.enabled = false;
	}

	/// <summary>
	/// Any positive value shows the first set; 2 also shows the second, giving 14 visible renderers
	/// instead of 7.
	/// </summary>
	public virtual void ActivateSingleCannon(int iCannon)
	{
		if (iCannon > 0)
		{
			Canon1a.renderer.enabled = true;
			Canon1b.renderer.enabled = true;
			Canon1c.renderer.enabled = true;
			Canon1d.renderer.enabled = true;
			Canon1e.renderer.enabled = true;
			Canon1f.renderer.enabled = true;
			Canon1g.renderer.enabled = true;
		}
		if (iCannon == 2)
		{
			Canon2a.renderer.enabled = true;
			Canon2b.renderer.enabled = true;
			Canon2c.renderer.enabled = true;
			Canon2d.renderer.enabled = true;
			Canon2e.renderer.enabled = true;
			Canon2f.renderer.enabled = true;
			Canon2g.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// GetComponentsInChildren includes each root's own renderer, so the roots are hidden as well
	/// as their children.
	/// </summary>
	public virtual void DeactivateTripleCanons()
	{
		Component[] Canon0 = TripleCanona.GetComponentsInChildren(typeof(Renderer));
		for (int i = 0; i < Canon0.Length; i++)
		{
			((Renderer) Canon0[i]).enabled = false;
		}
		Component[] Canon1 = TripleCanonb.GetComponentsInChildren(typeof(Renderer));
		for (int y = 0; y < Canon1.Length; y++)
		{
			((Renderer) Canon1[y]).enabled = false;
		}
	}
	
	/// <summary>
	/// Called with 3 or 4: any positive value shows TripleCanona, and 4 also shows TripleCanonb.
	/// </summary>
	public virtual void ActivateTripleCannon(int iCannon)
	{
		if (iCannon > 0)
		{
			Component[] Canon0 = TripleCanona.GetComponentsInChildren(typeof(Renderer));
			for (int i = 0; i < Canon0.Length; i++)
			{
				((Renderer) Canon0[i]).enabled = true;
			}
		}
		if (iCannon == 4)
		{
			Component[] Canon1 = TripleCanonb.GetComponentsInChildren(typeof(Renderer));
			for (int y = 0; y < Canon1.Length; y++)
			{
				((Renderer) Canon1[y]).enabled = true;
			}
		}
	}
	
	/// <summary>
	/// After 15 seconds, clears the trap on this script and on playercontrols and hides RedHalo. It
	/// also re-enables weapons and sets speed to 12, whichever trap was active.
	/// </summary>
	public virtual IEnumerator DeactivateTrap()
	{
		yield return new WaitForSeconds(15);
		trap = 0;
		RedHalo.active = false;
		((playercontrols) GetComponent(typeof(playercontrols))).trap = trap;
		((weaponsystem) gameObject.GetComponent(typeof(weaponsystem))).Traped = false;
		((playercontrols) gameObject.GetComponent(typeof(playercontrols))).shipSpeed = 12;
	}
	public virtual void Main()
	{
	}
}
