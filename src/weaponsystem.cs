/*
 * Spawns the player's bullets every frame from held buttons, picking the pattern from the ship
 * type, the weapon level and a cannon count kept on the shiphealth component of the same object.
 * Update first spends any stored extra power when the power button is held, reading the power from
 * shiphealth and clearing it there. Then, while the fire button is held and the ship is not
 * trapped, it fires the main gun at fireRate and the extra cannons at fireRateCannons, each on its
 * own timer. levelup sets the level and speeds up the main gun. The coroutines give ships 2 and 3
 * a second volley 0.1 seconds after the first at the higher levels.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class weaponsystem : MonoBehaviour {
	/// <summary>
	/// Three bullet prefabs, one per level tier: bullet1 for levels 1-4, bullet2 for 5-8, bullet3
	/// for 9 and up. bullet2 is also the shot of the extra cannons.
	/// </summary>
	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public AudioClip shotSound;
	/// <summary>
	/// Main gun shots per second; the gap between shots is 1/fireRate, so 4 gives 0.25 s. levelup
	/// adds 0.5 on each call.
	/// </summary>
	public float fireRate = 4f;
	/// <summary>
	/// Extra cannon shots per second: 6 gives a gap of about 0.167 s.
	/// </summary>
	public float fireRateCannons = 6f;
	public GameObject ElectricExtra;
	public GameObject FireLoc1;
	public GameObject FireLoc2;
	public GameObject FireLocSingleCannon1;
	public GameObject FireLocSingleCannon2;
	public GameObject TripleFireLoc1;
	public GameObject TripleFireLoc2;
	public AudioClip CanonSound;
	public AudioClip FreezeEnemySound;
	public AudioClip EnemyNoAttackSound;
	/// <summary>
	/// Checked only while the fire button is held; when true, neither the main gun nor the cannons
	/// fire.
	/// </summary>
	public bool Traped;
	/// <summary>
	/// Seconds since the last main gun shot. It grows without limit while nothing fires, so the
	/// first shot after pressing comes out at once.
	/// </summary>
	private float counter;
	/// <summary>
	/// Seconds since the last cannon shot. It only grows while shiphealth reports at least one
	/// cannon.
	/// </summary>
	private float counter2;
	/// <summary>
	/// Weapon level. levelup sets it, and it picks both the bullet prefab and the spread.
	/// </summary>
	private int level = 1;
	private int iCannons;
	/// <summary>
	/// Ship type. 1 uses the jet pattern around the ship itself; 2 and 3 fire from FireLoc1 and
	/// FireLoc2. Any other value fires no main gun.
	/// </summary>
	private int PlayerShip;
	public bool TouchFire;
	private int ExtraPower;

public void  Start (){
	PlayerShip = PlayerPrefs.GetInt("PlayerShip");
	// An unset PlayerPrefs key reads as 0, so a missing choice falls back to ship 1.
	if(PlayerShip==0)PlayerShip = 1;
	}

public void  Update (){
	counter += Time.deltaTime;
	iCannons = GetComponent<shiphealth>().SingleCannons;//for the special single cannon
	// A local copy of the stored power. Each power block below zeroes it after use, so at most one
	// power fires per frame even though all four blocks test the same buttons.
	int ExtraPower = GetComponent<shiphealth>().ExtraPower;
	if(iCannons > 0)counter2 += Time.deltaTime;
	//Extra Powers
	if (Input.GetKey("b")||Input.GetKey(KeyCode.LeftControl)||Input.GetButton("B_1")){//key pressed
	if(ExtraPower==1){//destroy every thing on the screen
	GetComponent<shiphealth>().DestroyEveryThing();
	ExtraPower = 0;
	GetComponent<shiphealth>().ExtraPower = 0;
	}}
	if (Input.GetKey("b")||Input.GetKey(KeyCode.LeftControl)||Input.GetButton("B_1")){//key pressed
	if(ExtraPower==2){//electric
	// Needs a scene object named electric_pos; if Find returns null, reading its transform throws.
	// The effect spawns offset by 6.5 on x and 5 on z from that object.
	Instantiate(ElectricExtra,GameObject.Find("electric_pos").transform.position+new Vector3(6.5f,0,5),Quaternion.Euler(0,0,0));
	ExtraPower = 0;
	GetComponent<shiphealth>().ExtraPower = 0;
	}}
	if (Input.GetKey("b")||Input.GetKey(KeyCode.LeftControl)||Input.GetButton("B_1")){//key pressed
	if(ExtraPower==3){//freze all enemys for fixed time
	GetComponent<shiphealth>().FreezeEnemys();
	GetComponent<shiphealth>().ActivaMensajePower(2);//mensaje de freeze enemigos
	audio.PlayOneShot(FreezeEnemySound);
	ExtraPower = 0;
	GetComponent<shiphealth>().ExtraPower = 0;
	}}
	if (Input.GetKey("b")||Input.GetKey(KeyCode.LeftControl)||Input.GetButton("B_1")){//key pressed
	if(ExtraPower==4){//stop enemys from attacking for time
	GetComponent<shiphealth>().ActivateNoShotEnemys();
	GetComponent<shiphealth>().ActivaMensajePower(1);//mensaje de No Enemigo Dispara
	audio.PlayOneShot(EnemyNoAttackSound);
	ExtraPower = 0;
	GetComponent<shiphealth>().ExtraPower = 0;
	}}
	//Extra Powers End	
	if (Input.GetKey("space")||Input.GetButton("A_1")){//key pressed
	if(!Traped){//if the player is not traped will shot
	// With fireRate 4, this fires once counter passes 0.25 s. Resetting counter at the end of this
	// block also keeps the next block from firing on the same frame.
	if (counter > (1/fireRate)&&PlayerShip==1) {//for jet

	// Each tier repeats one ladder: its first level fires one bullet, its second fires two at z
	// ±0.5, and the rest of the tier fires four. A level below 1 matches no branch, so only the
	// sound plays and the timer resets.
	if (level == 1) Instantiate(bullet1, transform.position+new Vector3(0.5f, -0.1f, 0), Quaternion.Euler(-90, 0, 0));
	if (level == 2) {Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
					}						
	if (level >=3 && level <=4 ) {
		Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, 0.25f), Quaternion.Euler(-90, 0, 0));
		Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, -0.25f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot1 = (GameObject)Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot2 = (GameObject)Instantiate(bullet1, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
				// The outer two bullets get a sideways z speed of ±3 so they fan out. This needs a
				// Rigidbody on the bullet prefab, and only z is changed, so the prefab's other
				// velocity parts are kept.
				Vector3 velocity1 = BulletShot1.rigidbody.velocity; velocity1.z = 3; BulletShot1.rigidbody.velocity = velocity1;
				Vector3 velocity2 = BulletShot2.rigidbody.velocity; velocity2.z = -3; BulletShot2.rigidbody.velocity = velocity2;
		}		
	
	if (level == 5) Instantiate(bullet2, transform.position+new Vector3(0.5f, -0.1f, 0), Quaternion.Euler(-90, 0, 0));
	if (level == 6) {Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
					}						
	if (level >=7 && level <=8 ) {
		Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, 0.25f), Quaternion.Euler(-90, 0, 0));
		Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, -0.25f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot1 = (GameObject)Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot2 = (GameObject)Instantiate(bullet2, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
				Vector3 velocity1 = BulletShot1.rigidbody.velocity; velocity1.z = 3; BulletShot1.rigidbody.velocity = velocity1;
				Vector3 velocity2 = BulletShot2.rigidbody.velocity; velocity2.z = -3; BulletShot2.rigidbody.velocity = velocity2;
		}		
		
	if (level == 9) Instantiate(bullet3, transform.position+new Vector3(0.5f, -0.1f, 0), Quaternion.Euler(-90, 0, 0));
	if (level == 10) {Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
					}						
	if (level >=11)  {
		Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, 0.25f), Quaternion.Euler(-90, 0, 0));
		Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, -0.25f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot1 = (GameObject)Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
		GameObject BulletShot2 = (GameObject)Instantiate(bullet3, transform.position+new Vector3(0.5f,-0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
				Vector3 velocity1 = BulletShot1.rigidbody.velocity; velocity1.z = 3; BulletShot1.rigidbody.velocity = velocity1;
				Vector3 velocity2 = BulletShot2.rigidbody.velocity; velocity2.z = -3; BulletShot2.rigidbody.velocity = velocity2;
		}		
		
	audio.PlayOneShot(shotSound);
	counter = 0;}//for jet end
	
	
	// The rate check sits outside the ship type test, and counter is reset only inside it. For
	// ship 1 it is already 0 here after firing above.
	if (counter > 1/fireRate){//Heli,Plane,bug	
	if(PlayerShip==2||PlayerShip==3){
	
	Vector3 BulletShot2;
	Vector3 BulletShot1;
	
	 BulletShot1 = FireLoc1.transform.position;
	 BulletShot2 = FireLoc2.transform.position;
	// Flattening both fire points to y = 0 puts every bullet at y = -0.1 after the offset,
	// whatever the height of the fire points.
	BulletShot1.y = 0;
	BulletShot2.y = 0;
	if (level == 1) {Instantiate(bullet1, BulletShot1+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//top
					Instantiate(bullet1, BulletShot2+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//bottom
					}	
	if (level == 2) {Instantiate(bullet1, BulletShot1+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet1, BulletShot1+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet1, BulletShot2+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet1, BulletShot2+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					}						
		// Levels 3-4 start a two-volley burst instead of spawning here. That gives 8 bullets per
		// trigger, and the sound plays only once.
		if (level >=3 && level <=4  ) {StartCoroutine (DoubleFired(BulletShot1,BulletShot2));}		
	
	if (level == 5) {Instantiate(bullet2, BulletShot1+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet2, BulletShot2+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));
					}	
	if (level == 6) {Instantiate(bullet2, BulletShot1+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet2, BulletShot1+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet2, BulletShot2+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet2, BulletShot2+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					}						
	if (level >=7 && level <=8 ) {StartCoroutine (DoubleFiredTwo(BulletShot1,BulletShot2));}
		
	if (level == 9) {Instantiate(bullet3, BulletShot1+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet3, BulletShot2+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));
					}	
	if (level == 10) {Instantiate(bullet3, BulletShot1+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet3, BulletShot1+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet3, BulletShot2+new Vector3(0.5f,-0.1f, 0.2f), Quaternion.Euler(-90, 0, 0));
					Instantiate(bullet3, BulletShot2+new Vector3(0.5f,-0.1f, -0.2f), Quaternion.Euler(-90, 0, 0));
					}						
	// Every level of 11 and above shares the top pattern, so raising the level further adds only
	// fire rate.
	if (level >=11)  {StartCoroutine (DoubleFiredMax(BulletShot1,BulletShot2));}
		
		
	audio.PlayOneShot(shotSound);
	counter = 0;}
	}
	
	
	iCannons = GetComponent<shiphealth>().SingleCannons;//for the special single cannon
	// The cannon count picks the style: 1-2 are single cannons and 3-4 are triple cannons. A count
	// of 5 or more fires nothing, though counter2 keeps growing.
	if(iCannons>0 && iCannons<3){//1 or 2 single cannons
	if (counter2 > (1/fireRateCannons)){//single cannon
	
	Vector3 LocaLcannon1;
	Vector3 LocaLcannon2;
	
	 LocaLcannon1 = FireLocSingleCannon1.transform.position;
	 LocaLcannon2 = FireLocSingleCannon2.transform.position;
	LocaLcannon1.y = 0;
	LocaLcannon2.y = 0;

	Instantiate(bullet2, LocaLcannon1+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//top
	// The second fire point is used only at the full count for the style. For example, 1 fires one
	// bullet and 2 fires two.
	if(iCannons==2)Instantiate(bullet2, LocaLcannon2+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//bottom
	
		audio.PlayOneShot(CanonSound);

	counter2 = 0;}}//single cannon end


	// Triple cannons fire three bullets per point, spread at z 0 and ±0.25. A count of 3 uses only
	// TripleFireLoc1, and 4 also uses TripleFireLoc2, for six bullets.
	if(iCannons>2 && iCannons<5){//3 or 4 triple cannons =====================================================
	if (counter2 > (1/fireRateCannons)){//triple cannon
	
	Vector3 LocaLcannon1;
	Vector3 LocaLcannon2;
	
	LocaLcannon1 = TripleFireLoc1.transform.position;
	LocaLcannon2 = TripleFireLoc2.transform.position;
	LocaLcannon1.y = 0;
	LocaLcannon2.y = 0;

	Instantiate(bullet2, LocaLcannon1+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//mid
	Instantiate(bullet2, LocaLcannon1+new Vector3(0,-0.1f, -0.25f), Quaternion.Euler(-90, 0, 0));//left
	Instantiate(bullet2, LocaLcannon1+new Vector3(0,-0.1f, 0.25f), Quaternion.Euler(-90, 0, 0));//right
	if(iCannons==4){
	Instantiate(bullet2, LocaLcannon2+new Vector3(0,-0.1f, 0), Quaternion.Euler(-90, 0, 0));//mid
	Instantiate(bullet2, LocaLcannon2+new Vector3(0,-0.1f, -0.25f), Quaternion.Euler(-90, 0, 0));//left
	Instantiate(bullet2, LocaLcannon2+new Vector3(0,-0.1f, 0.25f), Quaternion.Euler(-90, 0, 0));//right
	}
	
		audio.PlayOneShot(CanonSound);

	// counter2 is shared by both cannon styles and reset only after a shot.
	counter2 = 0;}}//triple cannon end
	}}

}

public void  levelup ( float lvlNumber){
	// The cast cuts off the fraction, so 2.9 becomes level 2.
	level = (int)lvlNumber;
	// The rate rises on every call, even when the level does not change. Starting from 4, four
	// calls give 6 shots per second, a gap of about 0.167 s.
	fireRate += 0.5f;
}
/// <summary>
/// Fires four bullet1 shots, two per fire point at z ±0.13, then four more 0.1 s later. The points
/// were copied when the burst started, so the second volley spawns where the ship was, not where it
/// has moved.
/// </summary>
public IEnumerator DoubleFired(Vector3 loc1, Vector3 loc2){
	Instantiate(bullet1, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	// This pause is the only wait in the burst. Stopping coroutines or destroying this object in
	// that time skips the second volley.
	yield return new WaitForSeconds (0.1f);	
	Instantiate(bullet1, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet1, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	}
	
	/// <summary>
	/// The same burst as DoubleFired with bullet2, used for levels 7-8.
	/// </summary>
	public IEnumerator DoubleFiredTwo(Vector3 loc1, Vector3 loc2){
	Instantiate(bullet2, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	yield return new WaitForSeconds (0.1f);	
	Instantiate(bullet2, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet2, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	}
	
		/// <summary>
		/// The same burst with bullet3, used for every level of 11 and above.
		/// </summary>
		public IEnumerator DoubleFiredMax(Vector3 loc1, Vector3 loc2){
	Instantiate(bullet3, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	yield return new WaitForSeconds (0.1f);	
	Instantiate(bullet3, loc1+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc1+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc2+new Vector3(0.5f,-0.1f, 0.13f), Quaternion.Euler(-90, 0, 0));
	Instantiate(bullet3, loc2+new Vector3(0.5f,-0.1f, -0.13f), Quaternion.Euler(-90, 0, 0));
	}
}
