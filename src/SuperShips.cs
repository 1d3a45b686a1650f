/*
 * Runs an enemy ship that drifts left, fires one of five bullet patterns on a timer, takes damage
 * and is recycled off-screen instead of destroyed. Update adds frame time to counter and, once it
 * passes fireRate while the ship is active and may attack, sets bFire and picks a volley method by
 * Ship; that volley resets counter and clears bFire when it ends. hit lowers health and, at zero
 * or below, credits the player object and calls onDeath, which drops orbs and then RemoveObject
 * parks the ship at x = 15 with health reset and ActiveInfo.Inactive set. NoShot and Freeze
 * suspend attacking, and Freeze also motion, for a given number of seconds, showing an outline,
 * and their coroutines undo this only if the ship is still active. The ActiveInfo component must
 * sit on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class SuperShips : MonoBehaviour {
	/// <summary>
	/// Only the first life starts at this value; RemoveObject sets health to MaxHealth on every
	/// recycle.
	/// </summary>
	public int health = 2;
	/// <summary>
	/// Gate for MakeSparks: while true, further spark requests are ignored.
	/// </summary>
	public bool bChispa;
	public GameObject explosion;//the explosion effect
	public GameObject expOrb;
	public GameObject enemyBullet;//enemy bullet
	/// <summary>
	/// Orbs spawned per death; onDeath counts it down and hit restores it afterwards.
	/// </summary>
	public int expDrop = 3;
	private GameObject wPlayer;//the player object
	/// <summary>
	/// Added to the player's ScoreManager.wScore once per kill.
	/// </summary>
	private int DeathPoints = 3;
	public AudioClip hitSound;
	/// <summary>
	/// Seconds between volleys, measured from the end of the previous volley, because each volley
	/// method zeroes counter as its last step.
	/// </summary>
	public float fireRate = 2f;
	public GameObject HitSparks;
	/// <summary>
	/// True while a volley is in progress, so Update cannot start a second coroutine volley on top
	/// of one still waiting.
	/// </summary>
	private bool bFire;
	/// <summary>
	/// Seconds since the last volley ended; it also keeps counting while the ship is inactive.
	/// </summary>
	private float counter;
	/// <summary>
	/// Selects the volley pattern (1 to 5) and how the outline finds its materials. Any other value
	/// fires nothing and leaves bFire set, so no volley follows.
	/// </summary>
	public int Ship;
	public AudioClip FireSound;
	/// <summary>
	/// False while NoShot or Freeze is in effect; Update fires only when it is true.
	/// </summary>
	private bool bAttack = true;
	/// <summary>
	/// Health restored on each recycle by RemoveObject.
	/// </summary>
	public int MaxHealth;

	public virtual void Start () {
		// Starts with the outline off, so the materials match bAttack being true.
		RemoveOutline ();
		// Looked up by name once. The object found must carry EnemyExplosions, ScoreManager and a
		// SteamGoalsUnlocks component, all used by hit.
		wPlayer = GameObject.Find ("player");
		if (wPlayer == null)
			Debug.Log ("Can't Find The Player Object");
	}

	public virtual void Update () {
		// Counter is not reset by RemoveObject, so a ship reactivated after waiting longer than
		// fireRate fires on its first active frame.
		counter += Time.deltaTime;
		// Leaving past x = -12 recycles the ship like a kill but gives no score or orbs. This
		// check runs even while inactive; the parking spot at x = 15 never meets it.
		if (transform.position.x < -12) {
			RemoveObject ();
		}
		if (!GetComponent<ActiveInfo> ().Inactive) {
			if (counter > fireRate) {
				if (bAttack) {
					if (!bFire) {
						// Set before dispatch. Ships 1 to 3 clear it again within the same call,
						// while ships 4 and 5 keep it set across their coroutine waits.
						bFire = true;

						if (Ship == 1)
							FireBullets ();

						if (Ship == 2)
							FireBullets2 ();

						if (Ship == 3)
							FireBullets3 ();

						if (Ship == 4)
							StartCoroutine (FireBullets4 ());

						if (Ship == 5)
							StartCoroutine (FireBullets5 ());
					}
				}
			}
		}
	}

	public virtual void FireBullets () {
		// Two bullets 2 units ahead (negative x) and 0.1 below the ship, mirrored at z ±1.7. For a
		// ship at (10, 0, 0) they appear at (8, -0.1, -1.7) and (8, -0.1, 1.7), each dealing 5
		// damage.
		GameObject tempBullet = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (2, 0.1f, 1.7f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		// The prefab gets BulletDamage added at runtime, and GetComponent then reaches it to set
		// Damage.
		tempBullet.AddComponent ("BulletDamage");
		tempBullet.GetComponent<BulletDamage> ().Damage = 5;
		// Only x velocity is replaced, with -50; y and z keep whatever the prefab's rigidbody
		// already has. The prefab needs a Rigidbody.
		tempBullet.rigidbody.velocity = new Vector3 (-50, tempBullet.rigidbody.velocity.y, tempBullet.rigidbody.velocity.z);
		// The fire sound plays once per bullet, so a volley stacks several one-shots in the same
		// frame.
		audio.PlayOneShot (FireSound);
		GameObject clone;
		clone = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (2, 0.1f, -1.7f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone.AddComponent ("BulletDamage");
		clone.GetComponent<BulletDamage> ().Damage = 5;
		clone.rigidbody.velocity = new Vector3 (-50, clone.rigidbody.velocity.y, clone.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		// Zeroing counter and clearing bFire here makes the next volley wait a full fireRate from
		// now.
		counter = 0;
		bFire = false;
	}
	public virtual void FireBullets2 () {
		// Five-bullet fan dealing 6 each. The (x, z) offsets are (.5, ±.6), (.3, ±1.1) and (.1,
		// ±1.8), so the centre bullets spawn farthest ahead and the outer bullets nearest the
		// ship.
		GameObject tempBullet = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.5f, 0.1f, .6f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		tempBullet.AddComponent ("BulletDamage");
		tempBullet.GetComponent<BulletDamage> ().Damage = 6;
		tempBullet.rigidbody.velocity = new Vector3 (-50, tempBullet.rigidbody.velocity.y, tempBullet.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone;
		clone = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.5f, 0.1f, -.6f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone.AddComponent ("BulletDamage");
		clone.GetComponent<BulletDamage> ().Damage = 6;
		clone.rigidbody.velocity = new Vector3 (-50, clone.rigidbody.velocity.y, clone.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone1;
		clone1 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.3f, 0.1f, 1.1f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone1.AddComponent ("BulletDamage");
		clone1.GetComponent<BulletDamage> ().Damage = 6;
		clone1.rigidbody.velocity = new Vector3 (-50, clone1.rigidbody.velocity.y, clone1.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone2;
		clone2 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.3f, 0.1f, -1.1f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone2.AddComponent ("BulletDamage");
		clone2.GetComponent<BulletDamage> ().Damage = 6;
		clone2.rigidbody.velocity = new Vector3 (-50, clone2.rigidbody.velocity.y, clone2.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone3;
		clone3 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, 1.8f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone3.AddComponent ("BulletDamage");
		clone3.GetComponent<BulletDamage> ().Damage = 6;
		clone3.rigidbody.velocity = new Vector3 (-50, clone3.rigidbody.velocity.y, clone3.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone4;
		clone4 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, -1.8f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone4.AddComponent ("BulletDamage");
		clone4.GetComponent<BulletDamage> ().Damage = 6;
		clone4.rigidbody.velocity = new Vector3 (-50, clone4.rigidbody.velocity.y, clone4.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		counter = 0;
		bFire = false;
	}
	public virtual void FireBullets3 () {
		// Four bullets dealing 6 each: an inner pair at (.6, ±.4) and an outer pair farther ahead
		// at (1, ±1.4).
		GameObject tempBullet = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.6f, 0.1f, .4f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		tempBullet.AddComponent ("BulletDamage");
		tempBullet.GetComponent<BulletDamage> ().Damage = 6;
		tempBullet.rigidbody.velocity = new Vector3 (-50, tempBullet.rigidbody.velocity.y, tempBullet.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone;
		clone = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.6f, 0.1f, -.4f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone.AddComponent ("BulletDamage");
		clone.GetComponent<BulletDamage> ().Damage = 6;
		clone.rigidbody.velocity = new Vector3 (-50, clone.rigidbody.velocity.y, clone.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone2;
		clone2 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1, 0.1f, 1.4f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone2.AddComponent ("BulletDamage");
		clone2.GetComponent<BulletDamage> ().Damage = 6;
		clone2.rigidbody.velocity = new Vector3 (-50, clone2.rigidbody.velocity.y, clone2.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone4;
		clone4 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1, 0.1f, -1.4f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone4.AddComponent ("BulletDamage");
		clone4.GetComponent<BulletDamage> ().Damage = 6;
		clone4.rigidbody.velocity = new Vector3 (-50, clone4.rigidbody.velocity.y, clone4.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		counter = 0;
		bFire = false;
	}

	/// <summary>
	/// Coroutine volley, so it must be started with StartCoroutine, as Update does. It fires pairs
	/// at z ±0.5, 1.6 ahead, at 0 s, 1 s and 2 s, 8 bullets of damage 7 in all. Each step reads
	/// transform.position anew, so later pairs follow the moving ship.
	/// </summary>
	public virtual IEnumerator FireBullets4 () {
		GameObject tempBullet = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, .5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		tempBullet.AddComponent ("BulletDamage");
		tempBullet.GetComponent<BulletDamage> ().Damage = 7;
		tempBullet.rigidbody.velocity = new Vector3 (-50, tempBullet.rigidbody.velocity.y, tempBullet.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone;
		clone = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, -.5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone.AddComponent ("BulletDamage");
		clone.GetComponent<BulletDamage> ().Damage = 7;
		clone.rigidbody.velocity = new Vector3 (-50, clone.rigidbody.velocity.y, clone.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		// bFire stays true during this wait, so Update starts no further volley however large
		// counter grows.
		yield return new WaitForSeconds (1);

		GameObject clone1;
		clone1 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, .5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone1.AddComponent ("BulletDamage");
		clone1.GetComponent<BulletDamage> ().Damage = 7;
		clone1.rigidbody.velocity = new Vector3 (-50, clone1.rigidbody.velocity.y, clone1.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone2;
		clone2 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, -.5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone2.AddComponent ("BulletDamage");
		clone2.GetComponent<BulletDamage> ().Damage = 7;
		clone2.rigidbody.velocity = new Vector3 (-50, clone2.rigidbody.velocity.y, clone2.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		yield return new WaitForSeconds (1);

		// The last step fires two pairs from the same two points in one frame, so four bullets
		// overlap in two spots.
		GameObject clone3;
		clone3 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, .5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone3.AddComponent ("BulletDamage");
		clone3.GetComponent<BulletDamage> ().Damage = 7;
		clone3.rigidbody.velocity = new Vector3 (-50, clone3.rigidbody.velocity.y, clone3.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone4;
		clone4 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, -.5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone4.AddComponent ("BulletDamage");
		clone4.GetComponent<BulletDamage> ().Damage = 7;
		clone4.rigidbody.velocity = new Vector3 (-50, clone4.rigidbody.velocity.y, clone4.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone5;
		clone5 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, .5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone5.AddComponent ("BulletDamage");
		clone5.GetComponent<BulletDamage> ().Damage = 7;
		clone5.rigidbody.velocity = new Vector3 (-50, clone5.rigidbody.velocity.y, clone5.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone6;
		clone6 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.6f, 0.1f, -.5f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone6.AddComponent ("BulletDamage");
		clone6.GetComponent<BulletDamage> ().Damage = 7;
		clone6.rigidbody.velocity = new Vector3 (-50, clone6.rigidbody.velocity.y, clone6.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		// Runs about 2 s after the volley began, and only from here does the fireRate interval
		// start.
		counter = 0;
		bFire = false;
	}

	public virtual IEnumerator FireBullets5 () {
		// Coroutine volley of 11 bullets spread over about 4 s. The first two steps each fire four
		// bullets of damage 7, at resulting z offsets -0.8, +0.35, -1.3 and +0.835, which are not
		// mirrored.
		GameObject tempBullet = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, .8f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		tempBullet.AddComponent ("BulletDamage");
		tempBullet.GetComponent<BulletDamage> ().Damage = 7;
		tempBullet.rigidbody.velocity = new Vector3 (-50, tempBullet.rigidbody.velocity.y, tempBullet.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone;
		clone = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, -.35f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone.AddComponent ("BulletDamage");
		clone.GetComponent<BulletDamage> ().Damage = 7;
		clone.rigidbody.velocity = new Vector3 (-50, clone.rigidbody.velocity.y, clone.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		GameObject clone8;
		clone8 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.7f, 0.1f, 1.3f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone8.AddComponent ("BulletDamage");
		clone8.GetComponent<BulletDamage> ().Damage = 7;
		clone8.rigidbody.velocity = new Vector3 (-50, clone8.rigidbody.velocity.y, clone8.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone9;
		clone9 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.7f, 0.1f, -.835f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone9.AddComponent ("BulletDamage");
		clone9.GetComponent<BulletDamage> ().Damage = 7;
		clone9.rigidbody.velocity = new Vector3 (-50, clone9.rigidbody.velocity.y, clone9.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		yield return new WaitForSeconds (1);

		GameObject clone3;
		clone3 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, .8f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone3.AddComponent ("BulletDamage");
		clone3.GetComponent<BulletDamage> ().Damage = 7;
		clone3.rigidbody.velocity = new Vector3 (-50, clone3.rigidbody.velocity.y, clone3.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone4;
		clone4 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.1f, 0.1f, -.35f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone4.AddComponent ("BulletDamage");
		clone4.GetComponent<BulletDamage> ().Damage = 7;
		clone4.rigidbody.velocity = new Vector3 (-50, clone4.rigidbody.velocity.y, clone4.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone10;
		clone10 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.7f, 0.1f, 1.3f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone10.AddComponent ("BulletDamage");
		clone10.GetComponent<BulletDamage> ().Damage = 7;
		clone10.rigidbody.velocity = new Vector3 (-50, clone10.rigidbody.velocity.y, clone10.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		GameObject clone11;
		clone11 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (.7f, 0.1f, -.835f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone11.AddComponent ("BulletDamage");
		clone11.GetComponent<BulletDamage> ().Damage = 7;
		clone11.rigidbody.velocity = new Vector3 (-50, clone11.rigidbody.velocity.y, clone11.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		yield return new WaitForSeconds (1);

		// Then three single shots of damage 10 follow, one per second, from 1.1 ahead and z -
		// 0.25.
		GameObject clone5;
		clone5 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.1f, 0.1f, .25f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone5.AddComponent ("BulletDamage");
		clone5.GetComponent<BulletDamage> ().Damage = 10;
		clone5.rigidbody.velocity = new Vector3 (-50, clone5.rigidbody.velocity.y, clone5.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		yield return new WaitForSeconds (1);

		GameObject clone6;
		clone6 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.1f, 0.1f, .25f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone6.AddComponent ("BulletDamage");
		clone6.GetComponent<BulletDamage> ().Damage = 10;
		clone6.rigidbody.velocity = new Vector3 (-50, clone6.rigidbody.velocity.y, clone6.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);

		yield return new WaitForSeconds (1);
		GameObject clone7;
		clone7 = (GameObject)Instantiate (enemyBullet, transform.position - new Vector3 (1.1f, 0.1f, .25f), Quaternion.Euler (new Vector3 (-90, 0, 0)));
		clone7.AddComponent ("BulletDamage");
		clone7.GetComponent<BulletDamage> ().Damage = 10;
		clone7.rigidbody.velocity = new Vector3 (-50, clone7.rigidbody.velocity.y, clone7.rigidbody.velocity.z);
		audio.PlayOneShot (FireSound);
		// Reached only after four one-second waits, so this ship's firing cycle is about 4 s plus
		// fireRate.
		counter = 0;
		bFire = false;
	}
	//toggles the ship movement on for enemy
	public virtual void StartMoving (bool bFreeze) {
		// Sets a constant leftward speed of 5 and keeps the current y and z velocity.
		rigidbody.velocity = new Vector3 (-5, rigidbody.velocity.y, rigidbody.velocity.z);
		// RestoreMove passes true, so resuming after a freeze leaves Inactive as it is; false also
		// activates the ship.
		if (!bFreeze)
			GetComponent<ActiveInfo> ().Inactive = false;
		// The outline follows bAttack: off when the ship may attack, on while it is suppressed.
		if (bAttack)
			RemoveOutline ();
		else
			CreateOutline ();
	}

	//toggles the ship movement off for enemy
	public virtual void StopMoving () {
		// Angular velocity is cleared too, so a frozen ship neither drifts nor spins.
		rigidbody.velocity = new Vector3 (0, 0, 0);
		rigidbody.angularVelocity = Vector3.zero;
	}

	//moves the ship away from view
	public virtual void RemoveObject () {
		// The parking spot at x = 15 lies well right of the x = -12 cutoff. Setting Inactive stops
		// firing, and hit ignores the ship until something reactivates it.
		gameObject.transform.position = new Vector3 (15, 0, 0);
		GetComponent<ActiveInfo> ().Inactive = true;
		// counter and bFire are left as they are, and a coroutine volley already running keeps
		// spawning bullets from the parked position.
		health = MaxHealth;
		if (bAttack == false) {// in case the sheald was active restore to default state
			bAttack = true;
			RemoveOutline ();
		}
		// A pending ActivateAttack or RestoreMove still wakes later, but acts only if the ship is
		// active again by then.
		StopMoving ();
	}

	/// <summary>
	/// Hits on an inactive (parked) ship are ignored entirely.
	/// </summary>
	public virtual void hit (int damage) {
		if (!GetComponent<ActiveInfo> ().Inactive) {
			health = health - damage;
			// The hit sound is skipped only when health lands exactly on 0. With health 2 and
			// damage 5, health becomes -3, so the sound plays and the ship dies in the same call.
			if ((health != 0) && (audio.enabled == true))
				audio.PlayOneShot (hitSound);
			//removes the ship from play once hit
			if (health <= 0) {
				wPlayer.GetComponent<EnemyExplosions>().DoExplosion ();
				// Fetched by type name, and Component.SendMessage calls SumaNaves on every script
				// of the player object that defines it.
				wPlayer.GetComponent("SteamGoalsUnlocks").SendMessage("SumaNaves");
				wPlayer.GetComponent<ScoreManager> ().wScore += DeathPoints;
				// onDeath uses expDrop up, one per orb; it is set back for the ship's next life.
				int wDrop = expDrop;
				onDeath ();
				expDrop = wDrop;
			}
		}
	}

	/// <summary>
	/// Must be started with StartCoroutine; calling it directly only creates the iterator and runs
	/// none of the body. The integer Random.Range gives a yaw from -180 to 179 degrees.
	/// </summary>
	public virtual IEnumerator MakeSparks (Vector3 SparkLocation) {
		// While bChispa is set, further calls spawn no sparks. The call that set it clears it 0.25 s
		// later.
		if (!bChispa) {
			bChispa = true;
			Instantiate (HitSparks, SparkLocation, Quaternion.Euler (new Vector3 (-90, Random.Range (-180, 180), 0)));
			yield return new WaitForSeconds (0.25f);
			bChispa = false;
		}
	}

	//remove the ship from play
	public virtual void onDeath () {
		// Recursive: each call spawns one orb at the ship's position and decrements expDrop. With
		// expDrop 3 the calls leave 2, 1 and 0, so three orbs appear and the third call explodes
		// and recycles the ship. A start value of 0 or less still yields one orb.
		Instantiate (expOrb, transform.position, Quaternion.Euler (new Vector3 (-90, 0, 0)));
		expDrop--;
		if (expDrop <= 0) {
			//plays the animation and sound
			Instantiate (explosion, transform.position, Quaternion.Euler (new Vector3 (-90, Random.Range (-180, 180), 0)));
			RemoveObject ();
		}

		// After RemoveObject, expDrop is at most 0, so the recursion stops with the call that
		// exploded.
		if (expDrop > 0) {
			onDeath ();
		}
	}

	/// <summary>
	/// Suppresses firing for tiempo seconds but leaves movement alone. Overlapping calls each start
	/// their own timer, and the first one to finish restores attacking.
	/// </summary>
	public virtual void NoShot (int tiempo) {
		if (GetComponent<ActiveInfo> ().Inactive != true) {
			bAttack = false;
			CreateOutline ();
			StartCoroutine (ActivateAttack (tiempo));
		}
	}

	public virtual IEnumerator ActivateAttack (int tiempo) {
		// Waits whole seconds, because the parameter is an int.
		yield return new WaitForSeconds (tiempo);
		if (GetComponent<ActiveInfo> ().Inactive != true) {
			bAttack = true;
			RemoveOutline ();
		}
	}

	public virtual void Freeze (int tiempo) {
		// Freezing stops both motion and firing; only RestoreMove restarts movement, at the fixed
		// speed set by StartMoving.
		if (GetComponent<ActiveInfo> ().Inactive != true) {
			CreateOutline ();
			StopMoving ();
			bAttack = false;
			StartCoroutine (RestoreMove (tiempo));
		}
	}

	public virtual IEnumerator RestoreMove (int tiempo) {
		yield return new WaitForSeconds (tiempo);
		// The check is done after the wait, so a ship recycled or deactivated meanwhile stays
		// stopped and keeps its reset state.
		if (GetComponent<ActiveInfo> ().Inactive != true) {
			RemoveOutline ();
			bAttack = true;
			// StartMoving sees bAttack already true here, so it switches the outline off a second
			// time.
			StartMoving (true);
		}
	}

	public virtual void CreateOutline () {
		// Ships 1 to 3 outline every material of their own renderer. Ships 4 and 5 look up their
		// own child meshes by name. The names are case-sensitive: "mesh01" for ship 4 and "Mesh01"
		// to "Mesh03" for ship 5.
		if (Ship < 4) {
			// Reading renderer.materials gives this renderer its own material instances, so the
			// outline changes only this ship. The shader must expose an _Outline float, set here
			// to a width of 0.005.
			foreach (Material mat in gameObject.renderer.materials)
				mat.SetFloat ("_Outline", 0.005f);
		}
		if (Ship == 4) {
			// Only each child renderer's first material gets the outline here, while ship 5 below
			// changes every material of each renderer.
			foreach (Renderer rend in transform.Find ("mesh01").GetComponentsInChildren(typeof(Renderer)) )
				rend.material.SetFloat ("_Outline", 0.005f);
		}
		if (Ship == 5) {
			foreach (Renderer rend in transform.Find ("Mesh01").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0.005f);

			foreach (Renderer rend in transform.Find ("Mesh02").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0.005f);

			foreach (Renderer rend in transform.Find ("Mesh03").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0.005f);
		}
	}

	public virtual void RemoveOutline () {
		// Mirrors CreateOutline with width 0. Changes to the mesh lookup for a ship type must be
		// made in both methods, or outlines are left switched on.
		if (Ship < 4) {
			foreach (Material mat in gameObject.renderer.materials)
				mat.SetFloat ("_Outline", 0);
		}
		if (Ship == 4) {
			foreach (Renderer rend in transform.Find ("mesh01").GetComponentsInChildren(typeof(Renderer)) )
				rend.material.SetFloat ("_Outline", 0);
		}
		if (Ship == 5) {
			foreach (Renderer rend in transform.Find ("Mesh01").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0);

			foreach (Renderer rend in transform.Find ("Mesh02").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0);

			foreach (Renderer rend in transform.Find ("Mesh03").GetComponentsInChildren(typeof(Renderer)) )
				foreach (Material mat in rend.materials)
					mat.SetFloat ("_Outline", 0);
		}
	}
}
