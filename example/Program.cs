// The start: does Unity's part for the play level (level 3) on the stand-in in stubs/. It builds in
// code the objects that the scripts look up, with blank placeholders for art and sound, holds the
// fire key, sweeps the vertical axis and runs frames; all the game's logic is in the scripts.
// Usage: dotnet run --project example [seconds of play, default 60]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main drives the frames and prints progress; BuildLevel wires the scene together mostly through
/// public fields, and uses reflection where fields are named by a pattern. The scripts then find
/// each other through those fields or by object name.
/// </summary>
public static class Program
{
    static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 60;
        const float frameLength = 0.02f;
        // A fixed seed makes Random.Range give the same sequence each run, so two runs of the same
        // length print the same lines.
        UnityEngine.Random.InitState(3);
        // Clears every saved key, so no value stored by an earlier run carries into this one.
        PlayerPrefs.DeleteAll();
        Application.loadedLevel = 3;
        Application.loadedLevelName = "play";
        GameObject player = BuildLevel();
        // The fire key is added once and never removed, so it counts as held on every frame.
        Input.keys.Add("space");
        // Frames are 0.02 s, 50 to the second. The 1e-3 allowance keeps the last frame when float
        // rounding puts frame times 0.02 a hair above seconds; with the default 60 the loop runs
        // 3000 frames.
        for (int frame = 1; frame * frameLength <= seconds + 1e-3; frame++)
        {
            // The axis swings between -0.3 and 0.3 with a period of about 9 s. While shipSpeed
            // stays 12 the ship moves at most 3.6 units a second on z and drifts about 5.1 units
            // either side of where it started.
            Input.axes["Vertical"] = 0.3f * (float)Math.Cos(frame * frameLength * 0.7);
            Host.Frame(frameLength);
            // Reports every 250 frames, that is every 5 s, and once more on the frame a script
            // asks for a new level.
            if (frame % 250 == 0 || Host.LevelAsked != null) Report(player);
            if (Host.LevelAsked != null)
            {
                Console.WriteLine("The game asks for level " + Host.LevelAsked + ": the run stops here.");
                return 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts only enemies whose ActiveInfo says they are in play, since parked pool instances wait
    /// at x = 15 with Inactive set. Prefabs are never found, so only clones are counted.
    /// </summary>
    static void Report(GameObject player)
    {
        shiphealth health = player.GetComponent<shiphealth>();
        int enemies = GameObject.FindGameObjectsWithTag("enemy").Count(e => !e.GetComponent<ActiveInfo>().Inactive);
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "t={0,5:0.0}s  score={1,4}  level={2,2}  lives={3}  health={4,4}  shield={5,3}  enemies in play={6}",
            Time.time, player.GetComponent<ScoreManager>().wScore, player.GetComponent<experiencemanager>().level,
            health.MaxLives, health.PlayerHealth, health.PlayerShield, enemies));
    }

    /// <summary>
    /// x and z place the object on the play plane; y is always 0.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, z);
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// An asset that carries nothing but its name, so nothing is drawn or heard.
    /// </summary>
    static T Blank<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

    /// <summary>
    /// Names are numbered from 1. For example, ("trap", 7) gives trap1 to trap7, which lines up
    /// with scripts that index with number - 1.
    /// </summary>
    public static T[] Blanks<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        return Enumerable.Range(1, count).Select(i => Blank<T>(name + i)).ToArray();
    }

    /// <summary>
    /// The collision pass skips a pair when neither collider has a Rigidbody, so every body gets
    /// one.
    /// </summary>
    static GameObject Body(string name, string tag, float radius)
    {
        GameObject body = Make(name);
        body.tag = tag;
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>().radius = radius;
        return body;
    }

    // Builds the play level's objects and returns the player; the tests build their scenes with it too.
    public static GameObject BuildLevel()
    {
        GameObject explosion = Host.Prefab(Make("explosion"));
        GameObject sparks = Host.Prefab(Make("sparks"));
        GameObject orb = Body("orb", "orb", 0.3f);
        // Each 0.02 s frame multiplies the velocity by 1 - 1 * 0.02 = 0.98, so a thrown orb slows
        // to a stop.
        orb.rigidbody.drag = 1;
        orb.AddComponent<experience>();
        Host.Prefab(orb);
        GameObject enemyBullet = Body("enemybullet", "enemybullet", 0.2f);
        enemyBullet.AddComponent<enemybullet>();
        Host.Prefab(enemyBullet);
        // Tagged like the enemy bullet, so a lookup by that tag finds both kinds.
        GameObject shipBullet = Body("shipbullet", "enemybullet", 0.2f);
        shipBullet.AddComponent<shipbullet>();
        Host.Prefab(shipBullet);

        // The enemies and shipbullet find the player with GameObject.Find("player"), so this name
        // must not change.
        GameObject player = Body("player", "Player", 0.6f);
        player.transform.position = new Vector3(-8, 0, 0);
        player.AddComponent<AudioSource>();
        player.AddComponent<Halo>();
        player.AddComponent<ScoreManager>();
        player.AddComponent<EnemyExplosions>().ExplosionSound = Blank<AudioClip>("boom");
        player.AddComponent<SteamGoalsUnlocks>();
        player.AddComponent<experiencemanager>();
        player.AddComponent<playercontrols>();
        player.AddComponent<UpdateGameLevel>();
        shiphealth health = player.AddComponent<shiphealth>();
        health.explosion = explosion;
        health.HitSparks = sparks;
        health.HitSound = Blank<AudioClip>("hit");
        health.TrapSounds = Blanks<AudioClip>("trap", 7);
        GameObject[] cannons = "abcdefg".Select(c => Make("Canon1" + c, player))
            .Concat("abcdefg".Select(c => Make("Canon2" + c, player))).ToArray();
        foreach (GameObject cannon in cannons) cannon.AddComponent<Renderer>();
        // Each cannon goes into the shiphealth field with its own name. If either side is renamed,
        // GetField returns null and SetValue throws a NullReferenceException.
        for (int i = 0; i < 14; i++) typeof(shiphealth).GetField(cannons[i].name).SetValue(health, cannons[i]);
        health.TripleCanona = Make("TripleCanona", player);
        health.TripleCanonb = Make("TripleCanonb", player);
        Make("barrel", health.TripleCanona).AddComponent<Renderer>();
        Make("barrel", health.TripleCanonb).AddComponent<Renderer>();
        health.gameOverText = Make("gameover");
        health.gameOverText.AddComponent<GUIText>().text = "GAME OVER";
        health.MensajeTrampa = Make("trapmessage");
        health.MensajeTrampa.AddComponent<GUITexture>();
        // Seven trap pictures and two power pictures match the CambioImagen index, which runs from
        // number 1.
        health.MensajeTrampa.AddComponent<TrapMessage>().TrapImages = Blanks<Texture>("trap", 7);
        health.MensajePower = Make("powermessage");
        health.MensajePower.AddComponent<GUITexture>();
        health.MensajePower.AddComponent<MensajePowerScript>().PowerImages = Blanks<Texture>("power", 2);
        Make("RedHalo");
        Make("fire", player).AddComponent<Renderer>();
        Make("electric_pos", player);

        weaponsystem weapons = player.AddComponent<weaponsystem>();
        weapons.bullet1 = PlayerBullet<bullet>("bullet1");
        weapons.bullet2 = PlayerBullet<bulletPlusCode>("bullet2");
        weapons.bullet3 = PlayerBullet<bulletMaxCode>("bullet3");
        weapons.shotSound = Blank<AudioClip>("shot");
        weapons.FireLoc1 = Make("FireLoc1", player, -8, 0.5f);
        weapons.FireLoc2 = Make("FireLoc2", player, -8, -0.5f);
        weapons.FireLocSingleCannon1 = Make("FireLocSingleCannon1", player, -8, 0.8f);
        weapons.FireLocSingleCannon2 = Make("FireLocSingleCannon2", player, -8, -0.8f);
        weapons.TripleFireLoc1 = Make("TripleFireLoc1", player, -8, 1);
        weapons.TripleFireLoc2 = Make("TripleFireLoc2", player, -8, -1);
        weapons.ElectricExtra = Host.Prefab(Make("bolt"));
        weapons.ElectricExtra.AddComponent<destroyBolt>().DestroyBolt = 3;

        GameObject spawnerObject = Make("enemyspawner", null, 11, 0);
        enemyspawner spawner = spawnerObject.AddComponent<enemyspawner>();
        // experiencemanager calls UpdateLevel on this component at every level up, which hands the
        // new level on to this spawner.
        player.GetComponent<UpdateGameLevel>().Spawner = spawnerObject;
        // The array order is the spawner's numbering: index i fills field enemy(i + 1). So
        // asteroid1 is enemy1, the trap is enemy15 and super5 is enemy25, for 25 in all.
        GameObject[] pool =
        {
            Enemy<asteroid>("asteroid1", 0, enemyBullet), Enemy<orbenemy>("orbenemy", 0, enemyBullet),
            Enemy<enemyship>("airship", 1, enemyBullet, "AIRSHIP"), Enemy<enemyship>("pankuil", 2, enemyBullet, "pankuil"),
            Enemy<TrogShip>("dragon", 1, enemyBullet, "DragonFighter"), Enemy<ConcordeShip>("twin", 1, shipBullet, "twin_reactor"),
            Enemy<asteroid>("asteroid2", 0, enemyBullet), Enemy<asteroid>("asteroid3", 0, enemyBullet),
            Enemy<asteroid>("asteroid4", 0, enemyBullet), Enemy<asteroid>("asteroid5", 0, enemyBullet),
            Enemy<ConcordeShip>("fighter", 2, shipBullet, "SpaceFighter"), Enemy<ConcordeShip>("shuttle", 3, shipBullet, "SpaceShuttle002"),
            Enemy<TrogShip>("fighterx", 2, enemyBullet, "FighterX"), Enemy<TrogShip>("cobra", 3, enemyBullet, "CobraFighter"),
            Trap(),
            Enemy<asteroid>("asteroid6", 0, enemyBullet), Enemy<asteroid>("asteroid7", 0, enemyBullet),
            Enemy<asteroid>("asteroid8", 0, enemyBullet), Enemy<asteroid>("asteroid9", 0, enemyBullet),
            Enemy<asteroid>("asteroid10", 0, enemyBullet),
            Enemy<SuperShips>("super1", 1, enemyBullet), Enemy<SuperShips>("super2", 2, enemyBullet),
            Enemy<SuperShips>("super3", 3, enemyBullet), Enemy<SuperShips>("super4", 4, enemyBullet, "mesh01"),
            Enemy<SuperShips>("super5", 5, enemyBullet, "Mesh01", "Mesh02", "Mesh03"),
        };
        // A count that doesn't match the enemyN fields makes GetField return null and throws.
        for (int i = 0; i < pool.Length; i++) typeof(enemyspawner).GetField("enemy" + (i + 1)).SetValue(spawner, pool[i]);

        // Enemy prefabs share these fields by name; the ship's model number is Ship or ShipModel.
        GameObject Enemy<T>(string name, int model, GameObject bullet, params string[] models) where T : MonoBehaviour, new()
        {
            GameObject enemy = Body(name, "enemy", 0.8f);
            enemy.AddComponent<ActiveInfo>();
            enemy.AddComponent<AudioSource>();
            enemy.AddComponent<Renderer>();
            // Model children are named as given, for example Mesh01 to Mesh03 under super5.
            foreach (string modelName in models) Make(modelName, enemy).AddComponent<Renderer>();
            T script = enemy.AddComponent<T>();
            // values and fields pair by index. The ?. skips fields the script lacks: asteroid only
            // gets health, MaxHealth, explosion and expOrb, and its health of 4 replaces its own
            // default of 2.
            object[] values = { 4, 4, explosion, orb, bullet, sparks, model, model };
            string[] fields = { "health", "MaxHealth", "explosion", "expOrb", "enemyBullet", "HitSparks", "Ship", "ShipModel" };
            for (int i = 0; i < fields.Length; i++) typeof(T).GetField(fields[i])?.SetValue(script, values[i]);
            return Host.Prefab(enemy);
        }

        GameObject Trap()
        {
            // A trap gets no health or bullet fields; Trap_Code only needs ActiveInfo and the
            // Rigidbody.
            GameObject trap = Body("trap", "trap", 0.6f);
            trap.AddComponent<ActiveInfo>();
            trap.AddComponent<Trap_Code>();
            return Host.Prefab(trap);
        }

        GameObject shieldBar = Make("shieldbar");
        shieldBar.AddComponent<GUITexture>();
        HUD_ShieldBar bar = shieldBar.AddComponent<HUD_ShieldBar>();
        bar.wPlayer = player;
        // Every Texture field of HUD_ShieldBar gets a blank named after the field, whatever their
        // number.
        foreach (var field in typeof(HUD_ShieldBar).GetFields().Where(f => f.FieldType == typeof(Texture)))
            field.SetValue(bar, Blank<Texture>(field.Name));
        GameObject lives = Make("lives");
        lives.AddComponent<GUIText>();
        lives.AddComponent<LiveCounterShow>().wPlayer = player;
        return player;
    }

    static GameObject PlayerBullet<T>(string name) where T : MonoBehaviour, new()
    {
        // Player bullets carry the tag "bullet" and only the given script.
        GameObject shot = Body(name, "bullet", 0.2f);
        shot.AddComponent<T>();
        return Host.Prefab(shot);
    }
}
