/*
 * These tests drive the play level through whole frames and check its rules by their visible
 * effects: health, shield, score, counts of tagged objects, positions, sounds played and
 * PlayerPrefs. xUnit builds a fresh level for each test through the constructor, with the spawner
 * disabled. Enemy places enemies, Touching puts pickups and enemy bullets on the player, and
 * TrapOnPlayer does the same for traps, so that these collide within Meet's short run. One theory
 * clears the host and builds another level after choosing the ship.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// Jobs 13 to 25: the play level, built as the example builds it, with the spawner held back so that
// each test places the enemies it needs.
public class PlayTests : SceneTest
{
    readonly GameObject player;
    readonly shiphealth health;
    readonly weaponsystem weapons;
    readonly enemyspawner spawner;

    public PlayTests()
    {
        player = Program.BuildLevel();
        health = player.GetComponent<shiphealth>();
        weapons = player.GetComponent<weaponsystem>();
        spawner = GameObject.Find("enemyspawner").GetComponent<enemyspawner>();
        // The spawner is disabled so that no enemy appears unless a test places it, and the
        // spawner tests turn it back on.
        spawner.enabled = false;
    }

    // A clone of the spawner's prefab enemyN, started and set moving from x as the spawner does.
    GameObject Enemy(int n, float x)
    {
        GameObject prefab = (GameObject)Field(spawner, "enemy" + n);
        GameObject enemy = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, 0), Quaternion.Euler(-90, 90, 0));
        // Clones start only on the next frame, so one frame runs before StartMoving reaches the
        // started scripts.
        Host.Frame(Step);
        enemy.SendMessage("StartMoving", false);
        return enemy;
    }

    // A pickup (or an enemy bullet) placed on the player, so that they meet in the next frame.
    T Touching<T>(string tag) where T : Component, new()
    {
        GameObject thing = Make(tag);
        thing.tag = tag;
        thing.transform.position = player.transform.position;
        thing.AddComponent<Collider>();
        return thing.AddComponent<T>();
    }

    void Meet() { Run(0.04f); }

    // The spawner's trap, hiding the given trap, placed on the player.
    Trap_Code TrapOnPlayer(int hidden)
    {
        // enemy15 is the spawner's trap prefab, and HidenTrap picks which trap it carries; in the
        // tests below, 5 jams the weapons, while 6 or 7 change the ship speed.
        GameObject trap = (GameObject)Object.Instantiate(spawner.enemy15, player.transform.position, Quaternion.Euler(0, 0, 0));
        trap.GetComponent<Trap_Code>().HidenTrap = hidden;
        return trap.GetComponent<Trap_Code>();
    }

    static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    [Fact]
    public void OnlyTheChosenShipShowsAndTheHudPortraitIsItsOwn()
    {
        PlayerPrefs.SetInt("PlayerShip", 2);
        LoadPlayerPref look = Make("look").AddComponent<LoadPlayerPref>();
        look.PlayerShip1 = Rendered("ship1");
        look.PlayerShip1Fire = Rendered("fire1");
        look.PlayerShip2 = Rendered("ship2");
        GameObject wing = Rendered("wing", look.PlayerShip2);
        look.PlayerShip3 = Rendered("ship3");
        GameObject portrait = Make("portrait");
        portrait.AddComponent<GUITexture>();
        Hud_HeroShow hud = portrait.AddComponent<Hud_HeroShow>();
        hud.Hero2Hud = new Texture();
        Host.Frame(Step);
        Assert.Equal(new[] { false, false, true, true, false },
            new[] { look.PlayerShip1, look.PlayerShip1Fire, look.PlayerShip2, wing, look.PlayerShip3 }
                .Select(s => s.renderer.enabled));
        Assert.Same(hud.Hero2Hud, portrait.GetComponent<GUITexture>().texture);
        Assert.Equal(0.03f, portrait.transform.localScale.x);
    }

    [Fact]
    public void ShipMovesWithTheAxesAtShipSpeed()
    {
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -0.5f;
        Run(1);
        // These are positions after one second of held axes: full Horizontal gives x 4 and half
        // Vertical gives z -6, each checked to two decimal places.
        Assert.Equal(4, player.transform.position.x, 2);
        Assert.Equal(-6, player.transform.position.z, 2);
    }

    [Fact]
    public void HoldingFireShootsAtTheFireRateAndTheShotsHitOrLeavePastX12()
    {
        GameObject enemy = Enemy(21, -3);
        enemy.rigidbody.velocity = Vector3.zero;
        enemy.GetComponent<SuperShips>().health = 10;
        Input.buttons.Add("A_1");
        // 1.06 seconds of firing lands three hits on the enemy at x -3, taking its health from 10
        // to 7, with one more shot still in flight.
        Run(1.06f);
        Assert.Equal(7, enemy.GetComponent<SuperShips>().health);
        Assert.Equal(1, Count("bullet"));
        Input.buttons.Clear();
        enemy.SendMessage("RemoveObject");
        // With fire released and the target parked, the remaining shot flies on and is removed
        // once it passes x 12.
        Run(1.2f);
        Assert.Equal(0, Count("bullet"));
    }

    [Theory]
    [InlineData(1, 1, 1)]
    [InlineData(1, 3, 4)]
    [InlineData(2, 2, 4)]
    [InlineData(3, 3, 8)]
    public void EachShipAndWeaponLevelFiresItsPattern(int ship, int level, int shots)
    {
        // The level from the constructor is cleared so that the ship chosen next applies to a
        // fresh level.
        Host.Clear();
        PlayerPrefs.SetInt("PlayerShip", ship);
        weaponsystem gun = Program.BuildLevel().GetComponent<weaponsystem>();
        GameObject.Find("enemyspawner").GetComponent<enemyspawner>().enabled = false;
        gun.levelup(level);
        // The expected counts treat 1.2 seconds at fireRate 1 as one volley: 1 shot for ship 1 at
        // level 1, 4 at level 3, and 8 for ship 3 at level 3.
        gun.fireRate = 1;
        Input.keys.Add("space");
        Run(1.2f);
        Assert.Equal(shots, Count("bullet"));
    }

    [Theory]
    [InlineData("bullet1", 0, 1, 1)]
    [InlineData("bullet1", 0, 2, 1)]
    [InlineData("bullet1", 2, 2, 2)]
    [InlineData("bullet1", 2, 3, 4)]
    [InlineData("bullet2", 0, 1, 2)]
    [InlineData("bullet3", 0, 1, 4)]
    public void ABulletHitsForItsTypeAndShip(string kind, int type, int ship, int damage)
    {
        PlayerPrefs.SetInt("PlayerShip", ship);
        GameObject enemy = Enemy(21, 0);
        enemy.rigidbody.velocity = Vector3.zero;
        enemy.GetComponent<SuperShips>().health = 10;
        GameObject prefab = (GameObject)Field(weapons, kind);
        // BulletType is set on the prefab so that the clone, a memberwise copy, carries it; a
        // prefab without a bullet script is cloned unchanged.
        if (prefab.GetComponent<bullet>() != null) prefab.GetComponent<bullet>().BulletType = type;
        // Placed at x -1.5 with the stationary enemy at 0, the shot hits within the 0.1-second
        // run.
        Object.Instantiate(prefab, new Vector3(-1.5f, 0, 0), Quaternion.Euler(-90, 0, 0));
        Run(0.1f);
        // The damage table: a type-0 bullet1 does 1 on ships 1 and 2; a type-2 bullet1 does 2 on
        // ship 2 and 4 on ship 3; bullet2 does 2 and bullet3 does 4.
        Assert.Equal(10 - damage, enemy.GetComponent<SuperShips>().health);
    }

    [Fact]
    public void CannonPickupShowsCannonsThatFireWithTheWeaponUntilItsTimeRunsOut()
    {
        Touching<SingleCanonPickup>("onecanonb").SingleCanonTime = 2;
        Meet();
        Assert.Equal(2, health.SingleCannons);
        Assert.True(health.Canon1a.renderer.enabled && health.Canon2g.renderer.enabled);
        Assert.Null(GameObject.Find("onecanonb"));
        Input.keys.Add("space");
        Run(0.5f);
        // A bullet2 at z -0.8 is a cannon shot, fired alongside the weapon's own bullets.
        Assert.Contains(GameObject.FindGameObjectsWithTag("bullet"), b => b.name == "bullet2" && b.transform.position.z == -0.8f);
        Run(1.6f);
        // 2.1 seconds after the pickup, its 2-second cannon time has run out.
        Assert.Equal(0, health.SingleCannons);
        Assert.False(health.Canon1a.renderer.enabled);
        Run(1);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("bullet"), b => b.name == "bullet2");
    }

    static GameObject[] InPlay()
    {
        // Pooled enemies and traps stay in the scene while parked, so only those whose ActiveInfo
        // is not Inactive count as in play.
        return GameObject.FindGameObjectsWithTag("enemy").Concat(GameObject.FindGameObjectsWithTag("trap"))
            .Where(e => !e.GetComponent<ActiveInfo>().Inactive).ToArray();
    }

    [Fact]
    public void SpawnerPoolsTwoOfEachTypeAndStartsOneAtTheFirstInterval()
    {
        spawner.enabled = true;
        Host.Frame(Step);
        // 48 enemies and 2 traps make two pooled copies of each of 24 enemy types and of the trap.
        Assert.Equal(48, Count("enemy"));
        Assert.Equal(2, Count("trap"));
        Run(1.9f);
        Assert.Empty(InPlay());
        Run(0.2f);
        Assert.Single(InPlay());
        spawner.UpdateLevel();
        Assert.Equal(2, spawner.Level);
    }

    [Fact]
    public void DuringABossOnlyAsteroidsSpawn()
    {
        spawner.enabled = true;
        player.GetComponent<experiencemanager>().bBoss = true;
        health.bGodMode = true;
        // seen makes sure that some enemies did spawn in the 30 seconds, so an empty scene cannot
        // pass the all-asteroid check.
        int seen = 0;
        for (int i = 0; i < 30; i++)
        {
            Run(1);
            GameObject[] active = InPlay();
            Assert.All(active, e => Assert.NotNull(e.GetComponent<asteroid>()));
            seen += active.Length;
        }
        Assert.True(seen > 0);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(6, true)]
    public void TheSecondSetOfAsteroidsComesFromLevel6(int level, bool secondSet)
    {
        spawner.enabled = true;
        spawner.Level = level;
        health.bGodMode = true;
        bool seen = false;
        for (int i = 0; i < 60; i++)
        {
            Run(1);
            // Names are asteroidN, and clones keep the prefab's name here. Substring(8) drops the
            // eight letters of "asteroid", so asteroid7 parses as 7, which belongs to the second
            // set above 5.
            seen |= InPlay().Any(e => e.name.StartsWith("asteroid") && int.Parse(e.name.Substring(8)) > 5);
        }
        Assert.Equal(secondSet, seen);
    }

    [Fact]
    public void AnEnemyMovesInFiresEveryFireRateAndIsParkedPastTheLeftEdge()
    {
        GameObject ship = Enemy(3, 5);
        Run(2.1f);
        // 5 - 2.5 × 2.1 = -0.25, so the ship moves left at 2.5 units a second.
        Assert.Equal(5 - 2.5f * 2.1f, ship.transform.position.x, 2);
        // The count of sounds played stands in for shots fired: 4 by 2.1 seconds and 8 by 4.1
        // seconds.
        Assert.Equal(4, ship.audio.played.Count);
        Run(2);
        Assert.Equal(8, ship.audio.played.Count);
        ship.transform.position = new Vector3(-12.5f, 0, 0);
        Host.Frame(Step);
        // Once past x -12.5 the ship is moved to x 15 and marked Inactive rather than destroyed,
        // which leaves it ready for reuse.
        Assert.Equal(15, ship.transform.position.x);
        Assert.True(ship.GetComponent<ActiveInfo>().Inactive);
    }

    [Fact]
    public void NoShotAndFreezeStopTheEnemyForATimeAndOutlineIt()
    {
        GameObject ship = Enemy(3, 5);
        // AIRSHIP is the ship's model, and its material carries the _Outline value: 0.005 while an
        // effect holds and 0 otherwise.
        Material model = GameObject.Find("AIRSHIP").renderer.material;
        ship.SendMessage("NoShot", 3);
        Assert.Equal(0.005f, model.GetFloat("_Outline"));
        Run(2.9f);
        Assert.Equal(0, Count("enemybullet"));
        Run(0.2f);
        Assert.Equal(0, model.GetFloat("_Outline"));
        // There are no enemy bullets at 2.9 seconds and 4 of them by 3.1 seconds.
        Assert.Equal(4, Count("enemybullet"));
        ship.SendMessage("Freeze", 2);
        float x = ship.transform.position.x;
        Run(1.9f);
        // x is unchanged to the exact float while frozen, so the freeze stops motion outright
        // rather than slowing it.
        Assert.Equal(x, ship.transform.position.x);
        Assert.Equal(0.005f, model.GetFloat("_Outline"));
        Run(0.2f);
        Assert.True(ship.transform.position.x < x);
    }

    [Theory]
    [InlineData(3, "AIRSHIP")]
    [InlineData(12, "SpaceShuttle002")]
    [InlineData(5, "DragonFighter")]
    [InlineData(24, "mesh01")]
    public void AFrozenShipOutlinesItsOwnModelUntilItMovesAgain(int prefab, string modelName)
    {
        GameObject other = Enemy(prefab, 8);
        GameObject ship = Enemy(prefab, 5);
        Material model = ship.transform.Find(modelName).renderer.material;
        ship.SendMessage("Freeze", 2);
        Run(1.9f);
        Assert.Equal(0.005f, model.GetFloat("_Outline"));
        // The other clone of the same prefab stays at 0, so the outline must go on this ship's own
        // material and not on a shared one.
        Assert.Equal(0, other.transform.Find(modelName).renderer.material.GetFloat("_Outline"));
        Run(0.2f);
        Assert.Equal(0, model.GetFloat("_Outline"));
    }

    [Theory]
    [InlineData(6)]
    [InlineData(11)]
    [InlineData(5)]
    [InlineData(13)]
    [InlineData(14)]
    public void ConcordeAndTrogShipsFireAgainAfterEachVolley(int prefab)
    {
        GameObject ship = Enemy(prefab, 11);
        // With its velocity zeroed at x 11, the ship stays in place and only its firing is
        // measured. The next 3.2 seconds must play at least as many sounds again as the first 2.1
        // seconds did.
        ship.rigidbody.velocity = Vector3.zero;
        Run(2.1f);
        int firstVolley = ship.audio.played.Count;
        Run(3.2f);
        Assert.True(firstVolley > 0 && ship.audio.played.Count >= 2 * firstVolley);
    }

    [Fact]
    public void AKillScoresCountsExplodesDropsOrbsAndParksTheEnemy()
    {
        GameObject ship = Enemy(3, 0);
        ship.BroadcastMessage("hit", 1);
        ship.BroadcastMessage("MakeSparks", ship.transform.position);
        // A hit of 1 leaves health at 3, and the hit of 3 that follows is the kill.
        Assert.Equal(3, ship.GetComponent<enemyship>().health);
        Assert.NotNull(GameObject.Find("sparks"));
        ship.SendMessage("hit", 3);
        Assert.Equal(3, player.GetComponent<ScoreManager>().wScore);
        Assert.Equal(1, player.GetComponent<SteamGoalsUnlocks>().Naves);
        Assert.Equal("boom", player.audio.played.Last().name);
        // A kill drops three orbs, which the next theory doubles to six over two kills.
        Assert.Equal(3, Count("orb"));
        Assert.NotNull(GameObject.Find("explosion"));
        Assert.Equal(15, ship.transform.position.x);
        Assert.True(ship.GetComponent<ActiveInfo>().Inactive);
    }

    [Theory]
    [InlineData(3)]
    [InlineData(6)]
    [InlineData(5)]
    [InlineData(21)]
    public void AShipUsedAgainDropsAllItsOrbsAgain(int prefab)
    {
        GameObject ship = Enemy(prefab, 0);
        ship.SendMessage("hit", 4);
        // StartMoving puts the killed ship back into use before the second kill.
        ship.SendMessage("StartMoving", false);
        ship.SendMessage("hit", 4);
        Assert.Equal(6, Count("orb"));
    }

    [Fact]
    public void AnAsteroidBreaksLikeAShipAndIgnoresHitsWhileParked()
    {
        GameObject rock = Enemy(1, 0);
        rock.SendMessage("hit", 4);
        Assert.Equal(3, player.GetComponent<ScoreManager>().wScore);
        Assert.True(rock.GetComponent<ActiveInfo>().Inactive);
        // A parked asteroid takes no damage and scores nothing: its health stays at 4 and the
        // score stays at 3.
        rock.SendMessage("hit", 4);
        Assert.Equal(4, rock.GetComponent<asteroid>().health);
        Assert.Equal(3, player.GetComponent<ScoreManager>().wScore);
    }

    [Fact]
    public void OrbsFlyToThePlayerAndEnoughRaiseTheLevelTheWeaponsAndTheSpawner()
    {
        GameObject orb = spawner.enemy3.GetComponent<enemyship>().expOrb;
        // Ten orbs stand in a row at x -5, with z from -5 to 4, and after 8 seconds all of them
        // have been collected.
        for (int i = 0; i < 10; i++) Object.Instantiate(orb, new Vector3(-5, 0, i - 5), Quaternion.Euler(-90, 0, 0));
        Run(8);
        Assert.Equal(0, Count("orb"));
        Assert.Equal(2, player.GetComponent<experiencemanager>().level);
        // Reaching level 2 sets fireRate to 4.5 and raises the spawner to level 2.
        Assert.Equal(4.5f, weapons.fireRate);
        Assert.Equal(2, spawner.Level);
    }

    [Fact]
    public void AnEnemyBulletTakesShieldFirstThenHealthWithTheTrapMultiplier()
    {
        Host.Frame(Step);
        health.PlayerShield = 3;
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Meet();
        Assert.Equal(0, health.PlayerShield);
        // Shield 3 absorbs 3 of the 5 damage, and health takes the other 2, going from 100 to 98.
        Assert.Equal(98, health.PlayerHealth);
        TrapOnPlayer(1);
        Meet();
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Meet();
        // With the trap active, the same 5 damage costs 10, from 98 to 88, so this trap doubles
        // bullet damage.
        Assert.Equal(88, health.PlayerHealth);
    }

    [Fact]
    public void RammingAnEnemyTakesTheImpactDamageAndScoresOne()
    {
        PlayerPrefs.SetInt("PlayerShip", 2);
        Host.Frame(Step);
        Enemy(3, -7.5f);
        Meet();
        // Ship 2 loses 40 to the ram, going from 100 to 60, and the ram scores 1.
        Assert.Equal(60, health.PlayerHealth);
        Assert.Equal(1, player.GetComponent<ScoreManager>().wScore);
    }

    [Fact]
    public void LosingAllHealthLosesALifeStoresTheGameAndReloadsTheLevel()
    {
        Application.loadedLevelName = "play";
        Host.Frame(Step);
        player.GetComponent<ScoreManager>().wScore = 12;
        health.PlayerHealth = 1;
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Meet();
        Assert.Equal(2, health.MaxLives);
        // The stored values are lives 2 (one lost from 3), score 12 and level 1.
        Assert.Equal(new[] { 2, 12, 1 }, new[] { "TempLives", "TempScore", "TempLevel" }.Select(PlayerPrefs.GetInt));
        Assert.False(player.GetComponent<playercontrols>().enabled);
        Run(2.9f);
        Assert.Null(Host.LevelAsked);
        Run(0.2f);
        // The reload comes 3 seconds after the loss: it is not yet asked for at 2.9 seconds, and
        // by 3.1 seconds it is, using the level name set beforehand.
        Assert.Equal("play", Host.LevelAsked);
    }

    [Fact]
    public void TheLastLifeLostToAVolleyLoadsTheGameOverAndIsCountedOnce()
    {
        PlayerPrefs.SetInt("TempLives", 1);
        Host.Frame(Step);
        health.PlayerHealth = 1;
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Meet();
        // Two bullets in the same frame must cost only one life: TempLives ends at 0, and level 6,
        // the game over, is loaded.
        Assert.Equal(6, Host.LevelAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("TempLives"));
    }

    [Theory]
    [InlineData(0, 3, 0)]
    [InlineData(2, 2, 50)]
    public void ANewGameStartsWithThreeLivesAndNoScoreWhileALaterLifeKeepsThem(int livesStored, int lives, int score)
    {
        PlayerPrefs.SetInt("TempLives", livesStored);
        PlayerPrefs.SetInt("TempScore", 50);
        Host.Frame(Step);
        // A TempLives of 0 means a new game, with 3 lives and the stored score of 50 ignored; a
        // TempLives of 2 keeps both the lives and the score.
        Assert.Equal(lives, health.MaxLives);
        Assert.Equal(score, player.GetComponent<ScoreManager>().wScore);
    }

    [Fact]
    public void HealthAndShieldPickupsFillUpTo100()
    {
        Host.Frame(Step);
        health.PlayerHealth = 90;
        Touching<GenerateHealth>("health");
        Meet();
        Assert.Equal(100, health.PlayerHealth);
        Assert.Null(GameObject.Find("health"));
        for (int i = 0; i < 5; i++)
        {
            Touching<ShieldPowerCode>("shield");
            Meet();
        }
        Assert.Equal(100, health.PlayerShield);
        // A shield pickup is still found afterwards, unlike the health pickup above.
        Assert.NotNull(GameObject.Find("shield"));
    }

    [Fact]
    public void GodModeLastsItsTimeWithTheHaloAndTimer()
    {
        Touching<GodPowerCode>("godmode").GodModeTime = 3;
        Meet();
        Assert.True(health.bGodMode && player.GetComponent<Halo>().enabled);
        Touching<BulletDamage>("enemybullet").Damage = 5;
        Run(1.5f);
        Assert.Equal(100, health.PlayerHealth);
        Assert.Equal(2, health.PowerTimer);
        Run(1.6f);
        Assert.False(health.bGodMode || player.GetComponent<Halo>().enabled);
    }

    [Fact]
    public void TheBombHitsEveryEnemyAndClearsTheEnemyBullets()
    {
        GameObject ship = Enemy(3, 5);
        GameObject shot = (GameObject)Object.Instantiate(ship.GetComponent<enemyship>().enemyBullet, new Vector3(0, 0, 5), Quaternion.Euler(0, 0, 0));
        Touching<BombCode>("bomb");
        Meet();
        Assert.True(ship.GetComponent<ActiveInfo>().Inactive);
        Assert.Equal(3, player.GetComponent<ScoreManager>().wScore);
        // shot == null uses the overloaded operator, which is true for a destroyed object;
        // Assert.Null would test the reference itself and fail.
        Assert.True(shot == null);
        Assert.Null(GameObject.Find("bomb"));
    }

    [Fact]
    public void OnlyOneExtraPowerIsStoredAtATime()
    {
        Touching<ExtraPowers_Script>("ExtraPower").ExtraPower = 3;
        Meet();
        Touching<ExtraPowers_Script>("ExtraPower").ExtraPower = 2;
        Meet();
        // The second pickup, power 2, is refused while power 3 is held, and it stays in the scene.
        Assert.Equal(3, health.ExtraPower);
        Assert.NotNull(GameObject.Find("ExtraPower"));
    }

    [Fact]
    public void ATrapJamsTheWeaponsWithItsSoundMessageAndRedHaloUndoneAfter15Seconds()
    {
        Trap_Code trap = TrapOnPlayer(5);
        Meet();
        Assert.True(weapons.Traped);
        Assert.Equal("trap5", player.audio.played.Last().name);
        Assert.Equal("trap5", health.MensajeTrampa.GetComponent<GUITexture>().texture.name);
        Assert.True(health.MensajeTrampa.active);
        Assert.NotNull(GameObject.Find("RedHalo"));
        Assert.Equal(15, trap.transform.position.x);
        Input.keys.Add("space");
        Run(2);
        Assert.Equal(0, Count("bullet"));
        Assert.False(health.MensajeTrampa.active);
        // 2 + 13 = 15 seconds after the trap, the weapons work again and the halo is gone.
        Run(13);
        Assert.False(weapons.Traped);
        Assert.Null(GameObject.Find("RedHalo"));
    }

    [Theory]
    [InlineData(6, 0.5f)]
    [InlineData(7, 50f)]
    public void SpeedTrapsChangeTheShipSpeedFor15Seconds(int trapNumber, float speed)
    {
        TrapOnPlayer(trapNumber);
        Meet();
        Assert.Equal(speed, player.GetComponent<playercontrols>().shipSpeed);
        Assert.Equal(trapNumber, player.GetComponent<playercontrols>().trap);
        Run(15);
        Assert.Equal(12, player.GetComponent<playercontrols>().shipSpeed);
    }

    [Fact]
    public void TheDestroyAllPowerIsUsedOnce()
    {
        GameObject ship = Enemy(3, 5);
        // ExtraPower values map to powers: 1 is destroy-all and 4 is no-shot, both on key b; 2 is
        // the bolt on left ctrl; and 3 is freeze on button B_1.
        health.ExtraPower = 1;
        Input.keys.Add("b");
        Host.Frame(Step);
        Assert.True(ship.GetComponent<ActiveInfo>().Inactive);
        Assert.Equal(0, health.ExtraPower);
    }

    [Fact]
    public void TheElectricBoltIsRemovedAfterItsTime()
    {
        health.ExtraPower = 2;
        Input.keys.Add("left ctrl");
        Run(0.04f);
        Assert.NotNull(GameObject.Find("bolt"));
        Run(3);
        Assert.Null(GameObject.Find("bolt"));
    }

    [Fact]
    public void TheFreezePowerStopsTheEnemiesAndPausesSpawningWithItsMessage()
    {
        GameObject ship = Enemy(3, 5);
        health.ExtraPower = 3;
        Input.buttons.Add("B_1");
        Host.Frame(Step);
        Assert.Equal(Vector3.zero, ship.rigidbody.velocity);
        Assert.False(spawner.bCanSpawn);
        Assert.Equal("power2", health.MensajePower.GetComponent<GUITexture>().texture.name);
        Assert.True(health.MensajePower.active);
    }

    [Fact]
    public void TheNoShotPowerStopsTheEnemiesShootingWithItsMessage()
    {
        Enemy(3, 5);
        health.ExtraPower = 4;
        Input.keys.Add("b");
        Run(2.5f);
        Assert.Equal(0, Count("enemybullet"));
        Assert.Equal("power1", health.MensajePower.GetComponent<GUITexture>().texture.name);
        // After 2.5 seconds the power message is hidden again but keeps its texture.
        Assert.False(health.MensajePower.active);
    }

    [Fact]
    public void TheHudFollowsTheShieldTheLivesAndAnEnemysHealth()
    {
        Host.Frame(Step);
        health.PlayerShield = 86;
        Host.Frame(Step);
        Assert.Equal("Shield90", GameObject.Find("shieldbar").GetComponent<GUITexture>().texture.name);
        health.PlayerShield = 0;
        Host.Frame(Step);
        Assert.Equal("Shield00", GameObject.Find("shieldbar").GetComponent<GUITexture>().texture.name);
        Assert.Equal("3", GameObject.Find("lives").GetComponent<GUIText>().text);
        GameObject ship = (GameObject)Object.Instantiate(spawner.enemy3, new Vector3(5, 0, 0), Quaternion.Euler(0, 0, 0));
        GameObject bar = Rendered("health", ship);
        HealthScript_JS healthBar = ship.AddComponent<HealthScript_JS>();
        healthBar.iEnemy = 1;
        healthBar.aTexture = Blanks<Texture>("bar", 12);
        // The clone is set active by hand, since StartMoving is never sent to it.
        ship.GetComponent<ActiveInfo>().Inactive = false;
        ship.GetComponent<enemyship>().health = 11;
        Host.Frame(Step);
        // Health 11 shows texture 11, and after a hit of 10 the bar shows texture 0.
        Assert.Same(healthBar.aTexture[11], bar.renderer.material.mainTexture);
        ship.SendMessage("hit", 10);
        Host.Frame(Step);
        Assert.Same(healthBar.aTexture[0], bar.renderer.material.mainTexture);
    }
}
