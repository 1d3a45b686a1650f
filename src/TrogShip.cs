/*
 * An enemy ship that drifts left, fires a fixed bullet pattern on a timer, takes hits, and when
 * killed or off screen moves itself back to x = 15 and marks itself inactive rather than
 * destroying itself. Update adds time to counter and, when the ship is active, may attack and is
 * not already firing, picks a pattern by Ship; each pattern resets counter and bFire when it ends.
 * hit lowers health, and on death onDeath drops orbs, explodes and calls RemoveObject, which
 * resets position, health and attack state. NoShot and Freeze stop attacks for some seconds and
 * mark the ship with an outline, which their coroutines clear only if the ship is still active.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrogShip : MonoBehaviour
{
    public int health = 2;
    public GameObject explosion;
    public GameObject expOrb;
    public GameObject enemyBullet;
    public int expDrop = 3;
    public AudioClip hitSound;
    public float fireRate = 2f;
    public GameObject HitSparks;
    public bool bChispa;

    /// <summary>
    /// Picks both the fire pattern in Update and the model child in the outline methods; only 1, 2
    /// and 3 are matched.
    /// </summary>
    public int Ship = 0;

    public AudioClip FireSound;

    /// <summary>
    /// RemoveObject copies this into health, so it sets the health of every life after the first.
    /// </summary>
    public int MaxHealth = 0;

    private GameObject wPlayer;
    /// <summary>
    /// Added to ScoreManager.wScore on each kill.
    /// </summary>
    private int DeathPoints = 3;
    /// <summary>
    /// True from the moment a pattern starts until it resets counter, so Update cannot start a
    /// second volley while FireBulletShip2 waits out its one second.
    /// </summary>
    private bool bFire;
    /// <summary>
    /// Seconds since the last volley finished. With fireRate 2, Update fires once counter passes 2.
    /// </summary>
    private float counter;
    /// <summary>
    /// False while NoShot or Freeze is in effect; StartMoving also reads it to choose the outline
    /// state.
    /// </summary>
    private bool bAttack = true;

    public virtual void Start () {
    	RemoveOutline();
    	// The score, kill count and explosion calls in hit all go through this object.
    	wPlayer = GameObject.Find("player");
    	if(wPlayer == null)
    	{
    		Debug.Log("Can't Find The Player Object");
    	}
    }

    /// <summary>
    /// Sets only the x velocity to -4, keeping y and z. Freeze resumes with bFreeze true, so the
    /// Inactive flag is left as it is; false also makes the ship active.
    /// </summary>
    public virtual void StartMoving (bool bFreeze) {
    	
    	Vector3 velocity = rigidbody.velocity;
    	velocity.x = Mathf.FloorToInt(-4);
    	rigidbody.velocity = velocity;
    	
    	if(!bFreeze)
    		GetComponent<ActiveInfo>().Inactive = false;

    	// Keeps the outline in step with attack state, so a ship resumed while still under NoShot
    	// stays outlined.
    	if(bAttack)
    		RemoveOutline();
    	else
    		CreateOutline();
    }

	public virtual void StopMoving () {
    	rigidbody.velocity = new Vector3(0,0,0);
    	rigidbody.angularVelocity = Vector3.zero;
    }

    /// <summary>
    /// Clears NoShot or Freeze state here; their pending coroutines check Inactive and will not
    /// touch a parked ship.
    /// </summary>
    public virtual void RemoveObject () {
    	gameObject.transform.position = new Vector3(15,0,0);
    	GetComponent<ActiveInfo>().Inactive = true;
    	health = MaxHealth;

    	if(!bAttack)
    	{
    		bAttack = true;
    		RemoveOutline();
    	}

    	StopMoving();
    }
    
    public virtual void Update () {
    	counter += Time.deltaTime;

    	if(transform.position.x < -12)
    		RemoveObject();

    	// All four checks must hold; bFire is set before the call so a coroutine pattern blocks
    	// later frames.
    	if(!GetComponent<ActiveInfo>().Inactive && counter > fireRate && bAttack && !bFire)
    	{	
    		bFire = true;
    		if (Ship == 1)
    			FireBulletShip1();
    		if (Ship == 2)
    			StartCoroutine(FireBulletShip2());
			if(Ship == 3)
				FireBullets3();
    	}
    }
    
	/// <summary>
	/// Two bullets at z - 1 and z + 1. Unlike the other patterns, this one sets their x velocity to
	/// -36 itself.
	/// </summary>
	public virtual void FireBullets3 () {
		// Subtracting (0.5, 0.1, 1) places the bullet 0.5 left of and 0.1 below the ship, at z -
		// 1.
		GameObject instantiatedProjectile = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,1), Quaternion.Euler(-90,0,0));
		instantiatedProjectile.AddComponent("BulletDamage");
		instantiatedProjectile.GetComponent<BulletDamage>().Damage = 3;
		Vector3 velocity = instantiatedProjectile.rigidbody.velocity;
		velocity.x = Mathf.FloorToInt(-36);
		instantiatedProjectile.rigidbody.velocity = velocity;
		audio.PlayOneShot(FireSound);	
		GameObject instantiatedProjectile1 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,-1), Quaternion.Euler(-90,0,0));
		instantiatedProjectile1.AddComponent("BulletDamage");
		instantiatedProjectile1.GetComponent<BulletDamage>().Damage = 3;
		Vector3 velocity1 = instantiatedProjectile1.rigidbody.velocity;
		velocity1.x = Mathf.FloorToInt(-36);
		instantiatedProjectile1.rigidbody.velocity = velocity1;
		audio.PlayOneShot(FireSound);		
		// Resetting both lets Update start the next volley after another fireRate seconds.
		counter = 0;
		bFire = false;
	}

	/// <summary>
	/// Three bullets at once, at z, z - 1.1 and z + 1.1.
	/// </summary>
	public virtual void FireBulletShip1 () {
		GameObject instantiatedProjectile = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,0), Quaternion.Euler(-90,0,0));
		instantiatedProjectile.AddComponent("BulletDamage");
		instantiatedProjectile.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);

		GameObject instantiatedProjectile1 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,1.1f), Quaternion.Euler(-90,0,0));
		instantiatedProjectile1.AddComponent("BulletDamage");
		instantiatedProjectile1.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);
		GameObject instantiatedProjectile2 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,-1.1f), Quaternion.Euler(-90,0,0));
		instantiatedProjectile2.AddComponent("BulletDamage");
		instantiatedProjectile2.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);	
		counter = 0;
		bFire = false;
	}

	/// <summary>
	/// Three bullets at z and z ± 0.3, then after one second two more at z ± 1. counter keeps
	/// rising during the wait but resets only at the end, so the next volley comes fireRate seconds
	/// after the second burst.
	/// </summary>
	public virtual IEnumerator FireBulletShip2 () {
		GameObject instantiatedProjectile = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,0), Quaternion.Euler(-90,0,0));
		instantiatedProjectile.AddComponent("BulletDamage");
		instantiatedProjectile.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);

		GameObject instantiatedProjectile1 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,0.3f), Quaternion.Euler(-90,0,0));
		instantiatedProjectile1.AddComponent("BulletDamage");
		instantiatedProjectile1.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);
		GameObject instantiatedProjectile2 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,-0.3f), Quaternion.Euler(-90,0,0));
		instantiatedProjectile2.AddComponent("BulletDamage");
		instantiatedProjectile2.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);	
		yield return new WaitForSeconds(1);
		GameObject instantiatedProjectile3 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,1), Quaternion.Euler(-90,0,0));
		instantiatedProjectile3.AddComponent("BulletDamage");
		instantiatedProjectile3.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);

		GameObject instantiatedProjectile4 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f,0.1f,-1), Quaternion.Euler(-90,0,0));
		instantiatedProjectile4.AddComponent("BulletDamage");
		instantiatedProjectile4.GetComponent<BulletDamage>().Damage = 3;
		audio.PlayOneShot(FireSound);
		counter = 0;
		bFire = false;
	}

	/// <summary>
	/// Hits on a parked ship are ignored. The hit sound plays unless health lands exactly on 0:
	/// health 2 and damage 3 gives -1, so the sound plays and the ship dies.
	/// </summary>
	public virtual void hit (int damage) {
		if(!GetComponent<ActiveInfo>().Inactive)
		{
			health -= damage;
			if(health != 0 && this.audio.enabled == true)
				audio.PlayOneShot(hitSound);
			if(health <= 0)
			{
				wPlayer.GetComponent<EnemyExplosions>().DoExplosion();
				wPlayer.GetComponent("SteamGoalsUnlocks").SendMessage("SumaNaves");
				wPlayer.GetComponent<ScoreManager>().wScore = wPlayer.GetComponent<ScoreManager>().wScore + DeathPoints;
				// onDeath uses expDrop up, one per orb; it is set back for the ship's next life.
				int wDrop = expDrop;
				onDeath();
				expDrop = wDrop;
			}
		}
	}

	/// <summary>
	/// bChispa lets at most one spark effect start per 0.25 seconds; calls during that window do
	/// nothing.
	/// </summary>
	public virtual IEnumerator MakeSparks (Vector3 SparkLocation) {
    	if(!bChispa)
    	{
    		bChispa = true;
    		Instantiate(HitSparks, SparkLocation, Quaternion.Euler(-90,Random.Range(-180,180),0));
    		yield return new WaitForSeconds(0.25f);
    		bChispa = false;
    	}
    }

    /// <summary>
    /// Each call spawns one orb and counts expDrop down, recursing until it reaches 0. With expDrop
    /// 3 this gives three orbs and then the explosion; with 0 or less it gives one orb, since the
    /// check comes after the decrement.
    /// </summary>
    public virtual void onDeath () {
    	Instantiate(expOrb, transform.position ,Quaternion.Euler(-90,0,0));
    	expDrop--;
    	if(expDrop <= 0)
    	{
    		Instantiate(explosion, transform.position ,Quaternion.Euler(-90,Random.Range(-180,180),0));
    		RemoveObject();
    	}
    	// Checked after RemoveObject, so the recursion ends once the explosion has been made.
    	if(expDrop>0)
    		onDeath();
	}

	/// <summary>
	/// Stops attacks for tiempo seconds but leaves movement as it is.
	/// </summary>
	public virtual void NoShot (int tiempo) {
		if(!GetComponent<ActiveInfo>().Inactive)
		{
			bAttack = false;
			CreateOutline();
			StartCoroutine(ActivateAttack(tiempo));
		}
	}
	/// <summary>
	/// If the ship was parked during the wait, nothing is restored, because RemoveObject has
	/// already reset bAttack and the outline.
	/// </summary>
	public virtual IEnumerator ActivateAttack (int tiempo) {
    	yield return new WaitForSeconds(tiempo);
		if(!GetComponent<ActiveInfo>().Inactive)
		{
			bAttack = true;
			RemoveOutline();
		}
	}

	/// <summary>
	/// Stops the ship and its attacks for tiempo seconds.
	/// </summary>
	public virtual void Freeze (int tiempo) {
	    if(!GetComponent<ActiveInfo>().Inactive)
	    {
	    	CreateOutline();
	    	StopMoving();
	    	bAttack = false;
	    	StartCoroutine(RestoreMove(tiempo));
		}
	}

	/// <summary>
	/// Passes true so StartMoving leaves Inactive alone; the x velocity goes back to -4.
	/// </summary>
	public virtual IEnumerator RestoreMove (int tiempo) {
    	yield return new WaitForSeconds(tiempo);
		if(!GetComponent<ActiveInfo>().Inactive)
		{
    		RemoveOutline();
	    	bAttack = true;
	    	StartMoving(true);
	    }
	}

	/// <summary>
	/// The target is this ship's own child of that name, not another ship of the same type. Ship 1
	/// sets every material on each renderer; ships 2 and 3 set only the first material on each.
	/// </summary>
	public virtual void CreateOutline () {
		if(Ship == 1)
		{
			// Renderer.materials gives this renderer's own material instances, so the width does
			// not reach other objects sharing the asset.
			Component[] renderers = transform.Find("DragonFighter").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers){
				Material[] materials = i.materials;
				for( var j = 0; j < materials.Length; j++)
						materials[j].SetFloat ("_Outline", .005f);
			}
		}
		if(Ship == 2)
		{
			Component[] renderers = transform.Find("FighterX").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers)
						i.material.SetFloat ("_Outline", .005f);

		}
		if(Ship == 3)
		{
			Component[] renderers = transform.Find("CobraFighter").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers)
						i.material.SetFloat ("_Outline", .005f);
		}
	}

	/// <summary>
	/// Mirrors CreateOutline with width 0; Start calls it so each ship begins without an outline.
	/// </summary>
	public virtual void RemoveOutline () {
		if(Ship == 1)
		{
			Component[] renderers = transform.Find("DragonFighter").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers){
				Material[] materials = i.materials;
				for( var j = 0; j < materials.Length; j++)
						materials[j].SetFloat ("_Outline", 0);
			}
		}
		if(Ship == 2)
		{
			Component[] renderers = transform.Find("FighterX").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers)
						i.material.SetFloat ("_Outline", 0);

		}
		if(Ship == 3)
		{
			Component[] renderers = transform.Find("CobraFighter").GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer i in renderers)
						i.material.SetFloat ("_Outline", 0);
		}
	}
}
