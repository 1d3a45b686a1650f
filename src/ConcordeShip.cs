/*
 * Drives a reusable enemy ship of one of three types that drifts left, fires timed volleys and
 * parks itself off-screen instead of being destroyed. Update counts time and, while the ActiveInfo
 * flag is clear and attack is allowed, starts the volley picked by Ship; every volley method
 * resets the shared counter and bFire when it finishes. hit lowers health and, at zero or below,
 * credits the player object and runs onDeath, which drops orbs and calls RemoveObject to park the
 * ship, refill health and mark it inactive. NoShot and Freeze suspend attack (Freeze also stops
 * motion) for a number of seconds, shown by an outline on the ship's model, and their coroutines
 * undo this only if the ship is still active.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ConcordeShip : MonoBehaviour
{

    /// <summary>
    /// Reduced by hit; RemoveObject refills it from MaxHealth, so the 2 here only holds until the
    /// first removal.
    /// </summary>
    public int health = 2;
    public GameObject explosion;
    public GameObject expOrb;
    public GameObject enemyBullet;
    /// <summary>
    /// Orbs per death, one per onDeath call; hit restores it after each death so every life drops
    /// the same count.
    /// </summary>
    public int expDrop = 3;
    public AudioClip hitSound;
    /// <summary>
    /// Seconds that counter must exceed before Update starts a volley.
    /// </summary>
    public float fireRate = 2f;
    public GameObject HitSparks;
    public bool bChispa = false;
    public int Ship;
    public AudioClip FireSound;
    public int MaxHealth;
    GameObject wPlayer; // find a reference to the player game object
    /// <summary>
    /// Added to the player's ScoreManager.wScore on each kill.
    /// </summary>
    int DeathPoints = 3;
    /// <summary>
    /// Set when Update starts a volley and cleared by the volley method at its end, so no second
    /// volley starts meanwhile; for Ship 3 this spans the coroutine's one-second wait.
    /// </summary>
    bool bFire = false;
    /// <summary>
    /// Seconds since the last volley ended; only the volley methods reset it, so it keeps growing
    /// while attack is off or the ship is parked, and the first check after either can fire at
    /// once.
    /// </summary>
    float counter;
    /// <summary>
    /// Cleared by NoShot and Freeze; gates firing and decides whether StartMoving shows or hides
    /// the outline.
    /// </summary>
    bool bAttack = true;
    // Use this for initialization
    public virtual void Start()
    {
        // Needs Ship set and its model present as a child of this transform, since the outline
        // methods look the model up by name.
        RemoveOutline();
        wPlayer = GameObject.Find("player");
        if (wPlayer == null) Debug.Log("Can't Find The Player Object");
    }

    public virtual void StartMoving(bool bFreeze)
    {
        // Only x is set, so the ship drifts left at 5 units per second; starting from the parking
        // spot x = 15 it reaches the removal line x = -12 after 27 / 5 = 5.4 seconds.
        int wSpeed = -5;
        Vector3 wVelocity = GetComponent<Rigidbody>().velocity;
        wVelocity.x = wSpeed;
        GetComponent<Rigidbody>().velocity = wVelocity;
        // RestoreMove passes true so a thaw only restarts motion and leaves the active flag alone;
        // a fresh launch passes false to mark the ship active.
        if (!(bFreeze)) GetComponent<ActiveInfo>().Inactive = false;
        if (bAttack) RemoveOutline();
        else CreateOutline();
    }

    public virtual void StopMoving()
    {
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    public virtual void RemoveObject()
    {
        // Parks the ship at x = 15 rather than destroying it so it can be launched again; Update's
        // x < -12 test does not trigger there.
        gameObject.transform.position = new Vector3(15, 0, 0);
        // The inactive flag makes hit, NoShot, Freeze and Update's firing ignore the parked ship,
        // and stops pending ActivateAttack and RestoreMove coroutines from re-arming it.
        GetComponent<ActiveInfo>().Inactive = true;
        health = MaxHealth;
        // Ends any NoShot or Freeze state so the next life starts able to fire and without an
        // outline.
        if (!(bAttack))
        {
            bAttack = true;
            RemoveOutline();
        }
        StopMoving();
            //removed other decisions due to reusable enemy rather than destroying it
    }

    // Update is called once per frame
    public virtual void Update()
    {
        counter += Time.deltaTime;
        // Leaving past x = -12 parks the ship the same way a kill does, but with no orbs,
        // explosion or score.
        if (transform.position.x < -12) RemoveObject();
        if (!(GetComponent<ActiveInfo>().Inactive) && (counter) > fireRate && bAttack && !(bFire)) //fire the bullet on fire rate, allow it to fire only if not already fired
        {
            // Set before the volley so a Ship 3 coroutine, which resumes in later frames, blocks
            // new volleys until it ends.
            bFire = true;
            if (Ship == 1) FireBullets();
            if (Ship == 2) FireBullets2();
            if (Ship == 3) StartCoroutine(FireBullets3());
        }
    }

    public virtual void FireBullets()  //twin bullet fires with greater spread
    {
        // Offsets are subtracted from the ship's position, so this bullet appears 1.1 units to the
        // left, 0.1 lower and at z - 0.5; the second uses z + 0.5, giving a pair 1 unit apart.
        GameObject wBullet = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(1.1f, 0.1f, 0.5f), Quaternion.Euler(-90, 0, 0));
        // BulletDamage is added at run time, so the prefab does not need it; each bullet deals 3.
        wBullet.AddComponent("BulletDamage");
        wBullet.GetComponent<BulletDamage>().Damage = 3;
        Vector3 wVelocity = wBullet.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -50;                                          //Spread bullets
        wBullet.GetComponent<Rigidbody>().velocity = wVelocity;
        GetComponent<AudioSource>().PlayOneShot(FireSound);
       
        GameObject wBullet2 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(1.1f, 0.1f, -0.5f), Quaternion.Euler(-90, 0, 0));
        wBullet2.AddComponent("BulletDamage");
        wBullet2.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet2.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -50;
        wBullet2.GetComponent<Rigidbody>().velocity = wVelocity;
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        // Resetting here starts the next fireRate wait, and clearing bFire lets Update fire again.
        counter = 0;
        bFire = false; 
    }
    public virtual void FireBullets2()  //straight fire with straight initial velocity, then go to player
    {
        // Centre bullet, fired straight at -50 with no steering; the side bullets at z ± 1.2 go
        // faster, at -70, and also get GoToPlayer(500).
        GameObject wBullet = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 0f), Quaternion.Euler(-90, 0, 0));
        wBullet.AddComponent("BulletDamage");
        wBullet.GetComponent<BulletDamage>().Damage = 3;
        Vector3 wVelocity = wBullet.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -50;                                          //Straight bullets
        wBullet.GetComponent<Rigidbody>().velocity = wVelocity;
        GetComponent<AudioSource>().PlayOneShot(FireSound);
        //The Double Bullets
        GameObject wBullet2 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, 1.2f), Quaternion.Euler(-90, 0, 0));
        wBullet2.AddComponent("BulletDamage");
        wBullet2.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet2.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet2.GetComponent<Rigidbody>().velocity = wVelocity;
        // The enemyBullet prefab must carry a shipbullet component, or GetComponent returns null
        // and this call throws.
        wBullet2.GetComponent<shipbullet>().GoToPlayer(500); 
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        GameObject wBullet3 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0.5f, 0.1f, -1.2f), Quaternion.Euler(-90, 0, 0));
        wBullet3.AddComponent("BulletDamage");
        wBullet3.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet3.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet3.GetComponent<Rigidbody>().velocity = wVelocity;
        wBullet3.GetComponent<shipbullet>().GoToPlayer(500);
        GetComponent<AudioSource>().PlayOneShot(FireSound);
        counter = 0;
        bFire = false; 
    }
    /// <summary>
    /// Fires two pairs one second apart: first 1 unit ahead at z ± 0.7, then level with the ship at
    /// z ± 0.9, with transform.position read again after the wait so the second pair follows the
    /// moved ship.
    /// </summary>
    public virtual IEnumerator FireBullets3() 
    {
        GameObject wBullet3 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(1f, 0.1f, 0.7f), Quaternion.Euler(-90, 0, 0));
        wBullet3.AddComponent("BulletDamage");
        wBullet3.GetComponent<BulletDamage>().Damage = 3;
        Vector3 wVelocity = wBullet3.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet3.GetComponent<Rigidbody>().velocity = wVelocity;
        wBullet3.GetComponent<shipbullet>().GoToPlayer(500);
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        GameObject wBullet4 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(1f, 0.1f, -0.7f), Quaternion.Euler(-90, 0, 0));
        wBullet4.AddComponent("BulletDamage");
        wBullet4.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet4.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet4.GetComponent<Rigidbody>().velocity = wVelocity;
        wBullet4.GetComponent<shipbullet>().GoToPlayer(500);
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        // counter keeps rising during this wait but is reset only at the end, so with fireRate 2 a
        // volley starting at 2 s ends at about 3 s and the next starts after about 5 s.
        yield return new WaitForSeconds(1f);

        GameObject wBullet5 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0f, 0.1f, 0.9f), Quaternion.Euler(-90, 0, 0));
        wBullet5.AddComponent("BulletDamage");
        wBullet5.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet5.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet5.GetComponent<Rigidbody>().velocity = wVelocity;
        wBullet5.GetComponent<shipbullet>().GoToPlayer(500);
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        GameObject wBullet6 = (GameObject)Instantiate(enemyBullet, transform.position - new Vector3(0f, 0.1f, -0.9f), Quaternion.Euler(-90, 0, 0));
        wBullet6.AddComponent("BulletDamage");
        wBullet6.GetComponent<BulletDamage>().Damage = 3;
        wVelocity = wBullet6.GetComponent<Rigidbody>().velocity;
        wVelocity.x = -70;
        wBullet6.GetComponent<Rigidbody>().velocity = wVelocity;
        wBullet6.GetComponent<shipbullet>().GoToPlayer(500);
        GetComponent<AudioSource>().PlayOneShot(FireSound);

        counter = 0;
        bFire = false;
    }
    public virtual void hit(int damage)
    {
        bool bPlaySound = true;
        if (!(GetComponent<ActiveInfo>().Inactive))
        {
            health -= damage;
            // Tests health != 0, not > 0, so overshooting plays the hit sound along with the kill:
            // health 2 hit for 3 goes to -1 and sounds, hit for 2 reaches 0 and is silent.
            if ((health != 0) && (GetComponent<AudioSource>().enabled == bPlaySound)) GetComponent<AudioSource>().PlayOneShot(hitSound);
            if (health <= 0)
            {
                // Kill credit goes through components on the player object found in Start: its
                // explosion effect, a SumaNaves message to SteamGoalsUnlocks, and DeathPoints
                // added to the score.
                wPlayer.GetComponent<EnemyExplosions>().DoExplosion();
                wPlayer.GetComponent("SteamGoalsUnlocks").SendMessage("SumaNaves");
                wPlayer.GetComponent<ScoreManager>().wScore = wPlayer.GetComponent<ScoreManager>().wScore + DeathPoints;
                // onDeath uses expDrop up, one per orb; it is set back for the ship's next life.
                int wDrop = expDrop;
                // onDeath ends in RemoveObject, which marks the ship inactive, so further hits
                // before the next launch are ignored and cannot score twice.
                onDeath();
                expDrop = wDrop;
            }
        }
    }

    public virtual IEnumerator MakeSparks(Vector3 SparkLocation)
    {
        // bChispa limits sparks to one while a previous call's 0.25 s window is open. Only the call
        // that set the flag clears it, when its own wait ends.
        if (!(bChispa))
        {
            bChispa = true;
            // Random.Range with integer bounds gives a yaw from -180 to 179.
            Instantiate(HitSparks, SparkLocation, Quaternion.Euler(-90, Random.Range(-180, 180), 0));
            yield return new WaitForSeconds(.25f);
            bChispa = false;
        }
    }

    public virtual void onDeath()
    {
        // Each call drops one orb and decrements expDrop; with expDrop 3 the calls nest three deep
        // and the third, reaching 0, spawns the explosion and parks the ship. With expDrop 0 or
        // less one orb still drops before the explosion.
        Instantiate(expOrb, transform.position, Quaternion.Euler(-90, 0, 0));
        expDrop--;
        if (expDrop <= 0)
        {
            Instantiate(explosion, transform.position, Quaternion.Euler(-90, Random.Range(-180, 180), 0));
            RemoveObject();
        }
        if (expDrop > 0) onDeath();
    }

    public virtual void NoShot(int tiempo) //if signal to not shot, stop firing during signal duration
    {
        if (!(GetComponent<ActiveInfo>().Inactive))
        {
            // Each call starts its own timer and none cancels another, so the first to expire
            // restores attack: NoShot(5) at 0 s and again at 3 s gives attack back at 5 s.
            bAttack = false;
            CreateOutline();
            StartCoroutine(ActivateAttack(tiempo));
        }
    }

    public virtual IEnumerator ActivateAttack(int tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        if (!(GetComponent<ActiveInfo>().Inactive))
        {
            bAttack = true;
            RemoveOutline();
        }
    }

    public virtual void Freeze(int tiempo) //if signal to freeze, free enemy upon signal end and remove signal outline
    {
        // Freeze and NoShot share bAttack and the outline, so a NoShot timer ending during a
        // freeze restores firing and removes the outline while the ship stays stopped.
        if (!(GetComponent<ActiveInfo>().Inactive))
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
        if (!(GetComponent<ActiveInfo>().Inactive))
        {
            RemoveOutline();
            bAttack = true;
            // StopMoving zeroed the whole velocity and StartMoving sets only x back to -5, so y
            // and z stay zero after a thaw.
            StartMoving(true);
        }
    }


    public virtual void CreateOutline()
    {
        // Each ship type outlines a differently named child model; for any other Ship value
        // nothing changes.
        if (Ship == 1)
        {
            // The model is this ship's own child of that name, so other ships of the same type
            // keep their outline.
            Component[] rends = transform.Find("twin_reactor").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                // Only each renderer's first material is set here, while Ship 3 goes through every
                // material of each renderer.
                rend.material.SetFloat("_Outline", .005f);
            }

        }
        if (Ship == 2)
        {
            Component[] rends = transform.Find("SpaceFighter").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                rend.material.SetFloat("_Outline", .005f);
            }

        }
        if (Ship == 3)
        {
            Component[] rends = transform.Find("SpaceShuttle002").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                foreach (Material material in rend.materials)
                {
                    material.SetFloat("_Outline", .005f);
                }
            }

        }
    }
    /// <summary>
    /// Mirror of CreateOutline with _Outline set to 0, so the same child names and per-type
    /// material handling apply.
    /// </summary>
    public virtual void RemoveOutline()
    {
        if (Ship == 1)
        {
            Component[] rends = transform.Find("twin_reactor").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                rend.material.SetFloat("_Outline", 0);
            }

        }
        if (Ship == 2)
        {
            Component[] rends = transform.Find("SpaceFighter").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                rend.material.SetFloat("_Outline", 0);
            }

        }
        if (Ship == 3)
        {
            Component[] rends = transform.Find("SpaceShuttle002").GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer rend in rends)
            {
                foreach (Material material in rend.materials)
                {
                    material.SetFloat("_Outline", 0);
                }
            }

        }
    }
}
