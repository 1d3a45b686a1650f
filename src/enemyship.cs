/*
 * Runs an enemy ship that is reset and parked rather than destroyed: RemoveObject moves it to x =
 * 15, marks it Inactive through ActiveInfo and restores health, and StartMoving sends it left
 * again at a speed chosen by ShipModel. While active and able to attack it fires a four-bullet
 * spread every fireRate seconds. Hits lower health; at 0 or below it pays DeathPoints to the
 * player's score, spawns orbs and an explosion and is parked. NoShot and Freeze block attack for
 * some seconds, and Freeze also stops movement, with an outline shown meanwhile.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class enemyship : MonoBehaviour
{
	public int health = 2;

	public GameObject explosion;

	public GameObject expOrb;

	public GameObject enemyBullet;

	public int expDrop = 3;

	public AudioClip hitSound;

	public float fireRate = 2f;

	public int ShipModel;

	public GameObject HitSparks;

	public bool bChispa;

	public AudioClip FireSound;

	/// <summary>
	/// RemoveObject resets health to this value, so the field default of 2 on health covers only
	/// the first life.
	/// </summary>
	public int MaxHealth;

	private GameObject wPlayer;

	private int DeathPoints = 3;

	private float counter;

	/// <summary>
	/// False while NoShot or Freeze is in effect; it blocks firing and picks the outline in
	/// StartMoving.
	/// </summary>
	private bool bAttack = true;

	public virtual void Start()
	{
		RemoveOutline();
		wPlayer = GameObject.Find("player");
		if (wPlayer == null)
		{
			UnityEngine.Debug.Log("Can't Find The Player Object");
		}
	}

	public virtual void StartMoving(bool bFreezed)
	{
		// RestoreMove passes true, so resuming after a freeze restores speed and outline but
		// leaves the Inactive flag as it is.
		if (!bFreezed)
		{
			((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive = false;
		}
		if (bAttack)
		{
			RemoveOutline();
		}
		else
		{
			CreateOutline();
		}
		// Model 1 moves at x = -2.5 and model 2 at x = -4; any other model keeps its current
		// velocity.
		if (ShipModel == 1)
		{
			var num = -2.5f;
			var velocity = rigidbody.velocity;
			velocity.x = num;
			rigidbody.velocity = velocity;
		}
		if (ShipModel == 2)
		{
			var num2 = -4;
			var velocity2 = rigidbody.velocity;
			velocity2.x = num2;
			rigidbody.velocity = velocity2;
		}
	}

	public virtual void StopMoving()
	{
		rigidbody.velocity = new Vector3(0f, 0f, 0f);
		rigidbody.angularVelocity = Vector3.zero;
	}

	public virtual void RemoveObject()
	{
		gameObject.transform.position = new Vector3(15f, 0f, 0f);
		((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive = true;
		health = MaxHealth;
		if (!bAttack)
		{
			bAttack = true;
			RemoveOutline();
		}
		StopMoving();
	}

	public virtual void Update()
	{
		counter += Time.deltaTime;
		if (transform.position.x < -12)
		{
			RemoveObject();
		}
		// counter keeps growing while firing is blocked, so once attack returns and the ship is
		// active it fires on the next frame.
		if (!((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive && !(counter <= fireRate) && bAttack)
		{
			// All four bullets spawn 0.5 left of and 0.1 below the ship, each with damage 5, and
			// get z speeds of 3, 1, -1 and -3 to fan out, on top of the push enemybullet gives
			// them toward the player.
			var gameObject = (GameObject)UnityEngine.Object.Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			audio.PlayOneShot(FireSound);
			var gameObject2 = (GameObject)UnityEngine.Object.Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			audio.PlayOneShot(FireSound);
			var gameObject3 = (GameObject)UnityEngine.Object.Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			audio.PlayOneShot(FireSound);
			var gameObject4 = (GameObject)UnityEngine.Object.Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			audio.PlayOneShot(FireSound);
			gameObject.AddComponent("BulletDamage");
			((BulletDamage)gameObject.GetComponent(typeof(BulletDamage))).Damage = 5;
			var num = 3;
			var velocity = gameObject.rigidbody.velocity;
			velocity.z = num;
			gameObject.rigidbody.velocity = velocity;
			gameObject2.AddComponent("BulletDamage");
			var num2 = 1;
			var velocity2 = gameObject2.rigidbody.velocity;
			velocity2.z = num2;
			gameObject2.rigidbody.velocity = velocity2;
			((BulletDamage)gameObject2.GetComponent(typeof(BulletDamage))).Damage = 5;
			gameObject3.AddComponent("BulletDamage");
			var num3 = -1;
			var velocity3 = gameObject3.rigidbody.velocity;
			velocity3.z = num3;
			gameObject3.rigidbody.velocity = velocity3;
			((BulletDamage)gameObject3.GetComponent(typeof(BulletDamage))).Damage = 5;
			gameObject4.AddComponent("BulletDamage");
			var num4 = -3;
			var velocity4 = gameObject4.rigidbody.velocity;
			velocity4.z = num4;
			gameObject4.rigidbody.velocity = velocity4;
			((BulletDamage)gameObject4.GetComponent(typeof(BulletDamage))).Damage = 5;
			// Resetting here starts the next wait; with the default fireRate of 2 a spread goes
			// out about every 2 seconds.
			counter = 0f;
		}
	}

	public virtual void hit(int damage)
	{
		var flag = true;
		// A parked ship ignores hits.
		if (((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive)
		{
			return;
		}
		// The hit sound is skipped only when health lands exactly on 0; with health 2 and damage 3
		// it reaches -1, the sound plays and the death branch runs.
		health -= damage;
		if (health != 0 && audio.enabled == flag)
		{
			audio.PlayOneShot(hitSound);
		}
		if (health <= 0)
		{
			((ScoreManager)wPlayer.GetComponent(typeof(ScoreManager))).wScore = ((ScoreManager)wPlayer.GetComponent(typeof(ScoreManager))).wScore + DeathPoints;
			wPlayer.GetComponent("SteamGoalsUnlocks").SendMessage("SumaNaves");
			((EnemyExplosions)wPlayer.GetComponent(typeof(EnemyExplosions))).DoExplosion();
			// onDeath uses expDrop up, one per orb; it is set back for the ship's next life.
			int wDrop = expDrop;
			onDeath();
			expDrop = wDrop;
		}
	}

	public virtual void NoShot(int tiempo)
	{
		if (!((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive)
		{
			bAttack = false;
			CreateOutline();
			// Each call starts its own timer, so with overlapping NoShot or Freeze calls attack
			// returns when the first timer ends.
			StartCoroutine(ActivateAttack(tiempo));
		}
	}

	public virtual IEnumerator ActivateAttack(int tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		if (!((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive)
		{
			bAttack = true;
			RemoveOutline();
		}
	}

	public virtual void Freeze(int tiempo)
	{
		if (!((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive)
		{
			CreateOutline();
			StopMoving();
			bAttack = false;
			StartCoroutine(RestoreMove(tiempo));
		}
	}

	public virtual IEnumerator RestoreMove(int tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		if (!((ActiveInfo)GetComponent(typeof(ActiveInfo))).Inactive)
		{
			RemoveOutline();
			bAttack = true;
			StartMoving(true);
		}
	}

	public virtual void CreateOutline()
	{
		// Model 1 outlines the child named AIRSHIP and model 2 every renderer under pankuil,
		// through the material's _Outline value (0.005 on, 0 off); other models get no outline.
		if (ShipModel == 1)
		{
			transform.Find("AIRSHIP").renderer.material.SetFloat("_Outline", 0.005f);
		}
		if (ShipModel != 2)
		{
			return;
		}
		var componentsInChildren = transform.Find("pankuil").GetComponentsInChildren(typeof(Renderer));
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			UnityEngine.Debug.Log("mandinga fria");
			((Renderer)componentsInChildren[i]).material.SetFloat("_Outline", 0.005f);
		}
	}

	public virtual void RemoveOutline()
	{
		if (ShipModel == 1)
		{
			transform.Find("AIRSHIP").renderer.material.SetFloat("_Outline", 0f);
		}
		if (ShipModel != 2)
		{
			return;
		}
		var componentsInChildren2 = transform.Find("pankuil").GetComponentsInChildren(typeof(Renderer));
		for (int i = 0; i < componentsInChildren2.Length; i++)
		{
			((Renderer)componentsInChildren2[i]).material.SetFloat("_Outline", 0f);
		}
	}

	public virtual IEnumerator MakeSparks(Vector3 SparkLocation)
	{
		// At most one spark spawns until the 0.25 s wait of the call that spawned it clears the flag.
		if (!bChispa)
		{
			bChispa = true;
			UnityEngine.Object.Instantiate(HitSparks, SparkLocation, Quaternion.Euler(-90f, UnityEngine.Random.Range(-180, 180), 0f));
			yield return new WaitForSeconds(0.25f);
			bChispa = false;
		}
	}

	/// <summary>
	/// Recurses once per orb: with expDrop 3 it spawns an orb as the count goes 3, 2, 1, then at 0
	/// spawns the explosion and parks the ship; an expDrop of 0 or below still yields one orb.
	/// </summary>
	public virtual void onDeath()
	{
		UnityEngine.Object.Instantiate(expOrb, transform.position, Quaternion.Euler(-90f, 0f, 0f));
		expDrop--;
		if (expDrop <= 0)
		{
			UnityEngine.Object.Instantiate(explosion, transform.position, Quaternion.Euler(-90f, UnityEngine.Random.Range(-180, 180), 0f));
			RemoveObject();
		}
		if (expDrop > 0)
		{
			onDeath();
		}
	}
}
