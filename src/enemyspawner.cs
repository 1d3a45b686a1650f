/*
 * Keeps a fixed pool of enemies and spawns them by reuse rather than by creating new ones. Start
 * instantiates two copies of each of 25 prefabs far to the right of the spawner. Once counter
 * passes a shrinking interval, Update rolls a number from 1 to 25 and picks an enemy group by it.
 * It then reactivates the first pooled copy whose ActiveInfo reports it inactive, moving it to the
 * spawner's x with a random z. The player's boss flag, the Level count and the bCanSpawn gate,
 * which NoSpawn closes for a while, decide which groups may appear. UpdateLevel raises Level and,
 * past level 5, lowers the interval floor.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class enemyspawner : MonoBehaviour
{
	/// <summary>
	/// Prefabs for the 25 pooled enemy kinds. Start instantiates each one twice and Update only
	/// ever reuses those copies, so all 25 must be assigned before Start runs.
	/// </summary>
	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject enemy3;

	public GameObject enemy4;

	public GameObject enemy5;

	public GameObject enemy6;

	public GameObject enemy7;

	public GameObject enemy8;

	public GameObject enemy9;

	public GameObject enemy10;

	public GameObject enemy11;

	public GameObject enemy12;

	public GameObject enemy13;

	public GameObject enemy14;

	public GameObject enemy15;

	/// <summary>
	/// Copies of enemy16 through enemy20 are only tried once Level exceeds 5, each paired with
	/// enemy1, enemy7, enemy8, enemy9 and enemy10 in that order.
	/// </summary>
	public GameObject enemy16;

	public GameObject enemy17;

	public GameObject enemy18;

	public GameObject enemy19;

	public GameObject enemy20;

	public GameObject enemy21;

	public GameObject enemy22;

	public GameObject enemy23;

	public GameObject enemy24;

	public GameObject enemy25;

	/// <summary>
	/// Bounds for the random coordinate given to every created or reused enemy. It is applied on
	/// the z axis, with y always 0.
	/// </summary>
	public float maxHeight = 5.5f;

	public float minHeight = -5.5f;

	/// <summary>
	/// Changed only through UpdateLevel. Below 3 the asteroid groups use only their first pool,
	/// from 3 to 5 each slot gets a coin toss, and above 5 both pools are tried.
	/// </summary>
	public int Level = 1;

	/// <summary>
	/// Seconds accumulated since the last successful spawn. It is reset only when a spawn succeeds
	/// or when NoSpawn ends.
	/// </summary>
	private float counter;

	private GameObject player;

	/// <summary>
	/// Last roll, 1 to 25, which selects the enemy group.
	/// </summary>
	private int randomChoice;

	/// <summary>
	/// Current seconds between spawns. It only ever shrinks, by one eightieth of a second per
	/// second of play, until it reaches SpawnTime; going from 2.0 down to 0.33 takes about (2.0 -
	/// 0.33) * 80 = 133.6 seconds.
	/// </summary>
	private float spawnRate = 2.0f;

	/// <summary>
	/// Floor for spawnRate: set to 2 during a boss, to 0.33 otherwise, and lowered by UpdateLevel
	/// above level 5.
	/// </summary>
	private float SpawnTime = 0.33f;

	/// <summary>
	/// Marks that the non-boss floor has already been written. This makes it reset once after each
	/// boss phase instead of every frame, so UpdateLevel's reductions last until the next boss.
	/// </summary>
	private bool SpawnFixed;

	/// <summary>
	/// Pools of two instances per prefab, numbered like the prefab they copy. A slot is free when
	/// its ActiveInfo.Inactive is true.
	/// </summary>
	private GameObject[] VEnemy1;

	private GameObject[] VEnemy2;

	private GameObject[] VEnemy3;

	private GameObject[] VEnemy4;

	private GameObject[] VEnemy5;

	private GameObject[] VEnemy6;

	private GameObject[] VEnemy7;

	private GameObject[] VEnemy8;

	private GameObject[] VEnemy9;

	private GameObject[] VEnemy10;

	private GameObject[] VEnemy11;

	private GameObject[] VEnemy12;

	private GameObject[] VEnemy13;

	private GameObject[] VEnemy14;

	private GameObject[] VEnemy15;

	private GameObject[] VEnemy16;

	private GameObject[] VEnemy17;

	private GameObject[] VEnemy18;

	private GameObject[] VEnemy19;

	private GameObject[] VEnemy20;

	private GameObject[] VEnemy21;

	private GameObject[] VEnemy22;

	private GameObject[] VEnemy23;

	private GameObject[] VEnemy24;

	private GameObject[] VEnemy25;

	/// <summary>
	/// Player object found by name in Start. Update reads its experiencemanager every frame.
	/// </summary>
	private GameObject wPlayer;

	/// <summary>
	/// While false, blocks the ship groups (rolls 4 to 8, 13 to 16 and 21 to 25). The asteroid
	/// groups and the trap group of rolls 17 to 20 ignore it.
	/// </summary>
	public bool bCanSpawn = true;

	public virtual void Start()
	{
		VEnemy1 = new GameObject[2];
		VEnemy2 = new GameObject[2];
		VEnemy3 = new GameObject[2];
		VEnemy4 = new GameObject[2];
		VEnemy5 = new GameObject[2];
		VEnemy6 = new GameObject[2];
		VEnemy7 = new GameObject[2];
		VEnemy8 = new GameObject[2];
		VEnemy9 = new GameObject[2];
		VEnemy10 = new GameObject[2];
		VEnemy11 = new GameObject[2];
		VEnemy12 = new GameObject[2];
		VEnemy13 = new GameObject[2];
		VEnemy14 = new GameObject[2];
		VEnemy15 = new GameObject[2];
		VEnemy16 = new GameObject[2];
		VEnemy17 = new GameObject[2];
		VEnemy18 = new GameObject[2];
		VEnemy19 = new GameObject[2];
		VEnemy20 = new GameObject[2];
		VEnemy21 = new GameObject[2];
		VEnemy22 = new GameObject[2];
		VEnemy23 = new GameObject[2];
		VEnemy24 = new GameObject[2];
		VEnemy25 = new GameObject[2];
		// Both copies of every prefab are created up front at x + 150 from the spawner with a
		// random z, each with its own fixed rotation. Afterward they are only moved and restarted,
		// never instantiated again.
		int num = 0;
		while (num < 2)
		{
			VEnemy1[num] = (GameObject)UnityEngine.Object.Instantiate(enemy1, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(270f, 90f, 0f));
			VEnemy2[num] = (GameObject)UnityEngine.Object.Instantiate(enemy2, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 0f, 0f));
			VEnemy3[num] = (GameObject)UnityEngine.Object.Instantiate(enemy3, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy4[num] = (GameObject)UnityEngine.Object.Instantiate(enemy4, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy5[num] = (GameObject)UnityEngine.Object.Instantiate(enemy5, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy6[num] = (GameObject)UnityEngine.Object.Instantiate(enemy6, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy7[num] = (GameObject)UnityEngine.Object.Instantiate(enemy7, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy8[num] = (GameObject)UnityEngine.Object.Instantiate(enemy8, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy9[num] = (GameObject)UnityEngine.Object.Instantiate(enemy9, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy10[num] = (GameObject)UnityEngine.Object.Instantiate(enemy10, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy11[num] = (GameObject)UnityEngine.Object.Instantiate(enemy11, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy12[num] = (GameObject)UnityEngine.Object.Instantiate(enemy12, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy13[num] = (GameObject)UnityEngine.Object.Instantiate(enemy13, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy14[num] = (GameObject)UnityEngine.Object.Instantiate(enemy14, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy15[num] = (GameObject)UnityEngine.Object.Instantiate(enemy15, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(0f, -90f, 90f));
			VEnemy16[num] = (GameObject)UnityEngine.Object.Instantiate(enemy16, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy17[num] = (GameObject)UnityEngine.Object.Instantiate(enemy17, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy18[num] = (GameObject)UnityEngine.Object.Instantiate(enemy18, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy19[num] = (GameObject)UnityEngine.Object.Instantiate(enemy19, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy20[num] = (GameObject)UnityEngine.Object.Instantiate(enemy20, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, 90f, 0f));
			VEnemy21[num] = (GameObject)UnityEngine.Object.Instantiate(enemy21, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(0f, 90f, 0f));
			VEnemy22[num] = (GameObject)UnityEngine.Object.Instantiate(enemy22, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(90f, -90f, 0f));
			VEnemy23[num] = (GameObject)UnityEngine.Object.Instantiate(enemy23, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(-90f, -180f, 0f));
			VEnemy24[num] = (GameObject)UnityEngine.Object.Instantiate(enemy24, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(0f, -90f, 0f));
			VEnemy25[num] = (GameObject)UnityEngine.Object.Instantiate(enemy25, new Vector3(transform.position.x + 150f, 0f, UnityEngine.Random.Range(minHeight, maxHeight)), Quaternion.Euler(270f, 270f, 0f));
			num++;
		}
		// A miss is only logged here. Update reads a component from wPlayer each frame, so the
		// scene needs an object named exactly player.
		wPlayer = GameObject.Find("player");
		if (wPlayer == null)
		{
			Debug.Log("Can\'t Find The Player Object");
		}
	}

	/// <summary>
	/// Run as a coroutine, this closes the bCanSpawn gate for tiempo seconds, then reopens it and
	/// zeroes counter so the next spawn waits a full interval. If runs overlap, each one reopens
	/// the gate when its own wait ends.
	/// </summary>
	public virtual IEnumerator NoSpawn(int tiempo)
	{
		bCanSpawn = false;
		yield return new WaitForSeconds(tiempo);
		bCanSpawn = true;
		counter = 0f;
	}

	public virtual void Update()
	{
		// Always true, so every Inactive == flag test below just checks that the pooled copy is
		// free.
		bool flag = true;
		int num = 0;
		// Set when any branch reuses a pooled copy; only then is counter reset.
		bool flag2 = false;
		// Boss state is read from the player every frame. It steers both the interval floor and
		// which groups may spawn.
		bool bBoss = ((experiencemanager)wPlayer.GetComponent(typeof(experiencemanager))).bBoss;
		int num2 = 0;
		// During a boss the floor jumps to 2, but spawnRate never grows back. A rate already below
		// 2 therefore just stops shrinking until the boss ends.
		if (bBoss)
		{
			SpawnTime = 2f;
			SpawnFixed = false;
		}
		// Runs on the first non-boss frame and on the first frame after each boss, restoring the
		// 0.33 floor. This also drops any lowering UpdateLevel made.
		if (!bBoss && !SpawnFixed)
		{
			SpawnTime = 0.33f;
			SpawnFixed = true;
		}
		counter += Time.deltaTime;
		// Shrinks only while above the floor, so a single frame can pass below it by at most
		// deltaTime / 80.
		if (!((double)spawnRate <= (double)SpawnTime))
		{
			spawnRate -= Time.deltaTime / 80f;
		}
		// counter must strictly exceed spawnRate. If the rolled group has no free copy, counter is
		// left as it is, so a new roll is made on each later frame until something spawns.
		if (!((double)counter <= (double)spawnRate))
		{
			// Integer Range excludes its upper bound, giving 1 to 25 with equal odds.
			randomChoice = UnityEngine.Random.Range(1, 26);
			// Asteroid group using pool 1 and, above level 5, pool 16. It checks neither bBoss nor
			// bCanSpawn, so during a boss it is the only group that can spawn, on 3 of 25 rolls.
			if (randomChoice >= 1 && randomChoice <= 3)
			{
				int num3 = 0;
				// Slots are visited 0 then 1, and above level 5 each slot tries pool 1 before pool
				// 16, so VEnemy16[0] is preferred over VEnemy1[1].
				while (num3 < 2)
				{
					if (Level < 3)
					{
						num2 = 0;
					}
					// num2 is rerolled per slot, and a result of 1 skips that slot. With both
					// slots free there is a 0.5 * 0.5 = 1 in 4 chance that this roll spawns
					// nothing.
					if (Level > 2 && Level < 6)
					{
						num2 = UnityEngine.Random.Range(0, 2);
					}
					if (Level > 5)
					{
						num2 = 3;
					}
					if (num2 == 0 || num2 == 3)
					{
						if (((ActiveInfo)VEnemy1[num3].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							// Reused copies appear at the spawner's own x, not the x + 150 used in
							// Start, with y 0 and a fresh random z.
							VEnemy1[num3].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy1[num3].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							// The break stops at the first reused copy, so a successful roll
							// brings back exactly one enemy.
							break;
						}
						if (num2 == 3 && ((ActiveInfo)VEnemy16[num3].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy16[num3].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy16[num3].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
					}
					num3++;
				}
			}
			// Single-pool ship group, needing no boss and an open bCanSpawn gate. Like every ship
			// pool below, it passes false to StartMoving.
			if (randomChoice == 4 && !bBoss && bCanSpawn)
			{
				int num4 = 0;
				while (num4 < 2)
				{
					if (((ActiveInfo)VEnemy2[num4].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy2[num4].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((orbenemy)VEnemy2[num4].GetComponent(typeof(orbenemy))).StartMoving(false);
						flag2 = true;
						break;
					}
					num4++;
				}
			}
			if (randomChoice == 5 && !bBoss && bCanSpawn)
			{
				int num5 = 0;
				while (num5 < 2)
				{
					if (((ActiveInfo)VEnemy3[num5].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy3[num5].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((enemyship)VEnemy3[num5].GetComponent(typeof(enemyship))).StartMoving(false);
						flag2 = true;
						break;
					}
					num5++;
				}
			}
			if (randomChoice == 6 && !bBoss && bCanSpawn)
			{
				int num6 = 0;
				while (num6 < 2)
				{
					if (((ActiveInfo)VEnemy4[num6].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy4[num6].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((enemyship)VEnemy4[num6].GetComponent(typeof(enemyship))).StartMoving(false);
						flag2 = true;
						break;
					}
					num6++;
				}
			}
			if (randomChoice == 7 && !bBoss && bCanSpawn)
			{
				int num7 = 0;
				while (num7 < 2)
				{
					if (((ActiveInfo)VEnemy5[num7].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy5[num7].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((TrogShip)VEnemy5[num7].GetComponent(typeof(TrogShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num7++;
				}
			}
			if (randomChoice == 8 && !bBoss && bCanSpawn)
			{
				int num8 = 0;
				while (num8 < 2)
				{
					if (((ActiveInfo)VEnemy6[num8].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy6[num8].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((ConcordeShip)VEnemy6[num8].GetComponent(typeof(ConcordeShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num8++;
				}
			}
			// Rolls 9 to 12 repeat the asteroid logic of rolls 1 to 3, with pools 7 to 10 paired
			// with 17 to 20. Unlike rolls 1 to 3 they are blocked during a boss, and bCanSpawn
			// does not affect them.
			if (randomChoice == 9 && !bBoss)
			{
				int num9 = 0;
				while (num9 < 2)
				{
					if (Level < 3)
					{
						num2 = 0;
					}
					if (Level > 2 && Level < 6)
					{
						num2 = UnityEngine.Random.Range(0, 2);
					}
					if (Level > 5)
					{
						num2 = 3;
					}
					if (num2 == 0 || num2 == 3)
					{
						if (((ActiveInfo)VEnemy7[num9].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy7[num9].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy7[num9].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
						if (num2 == 3 && ((ActiveInfo)VEnemy17[num9].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy17[num9].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy17[num9].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
					}
					num9++;
				}
			}
			if (randomChoice == 10 && !bBoss)
			{
				int num10 = 0;
				while (num10 < 2)
				{
					if (Level < 3)
					{
						num2 = 0;
					}
					if (Level > 2 && Level < 6)
					{
						num2 = UnityEngine.Random.Range(0, 2);
					}
					if (Level > 5)
					{
						num2 = 3;
					}
					if (num2 == 0 || num2 == 3)
					{
						if (((ActiveInfo)VEnemy8[num10].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy8[num10].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy8[num10].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
						if (num2 == 3 && ((ActiveInfo)VEnemy18[num10].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy18[num10].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy18[num10].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
					}
					num10++;
				}
			}
			if (randomChoice == 11 && !bBoss)
			{
				int num11 = 0;
				while (num11 < 2)
				{
					if (Level < 3)
					{
						num2 = 0;
					}
					if (Level > 2 && Level < 6)
					{
						num2 = UnityEngine.Random.Range(0, 2);
					}
					if (Level > 5)
					{
						num2 = 3;
					}
					if (num2 == 0 || num2 == 3)
					{
						if (((ActiveInfo)VEnemy9[num11].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy9[num11].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy9[num11].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
						if (num2 == 3 && ((ActiveInfo)VEnemy19[num11].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy19[num11].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy19[num11].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
					}
					num11++;
				}
			}
			if (randomChoice == 12 && !bBoss)
			{
				int num12 = 0;
				while (num12 < 2)
				{
					if (Level < 3)
					{
						num2 = 0;
					}
					if (Level > 2 && Level < 6)
					{
						num2 = UnityEngine.Random.Range(0, 2);
					}
					if (Level > 5)
					{
						num2 = 3;
					}
					if (num2 == 0 || num2 == 3)
					{
						if (((ActiveInfo)VEnemy10[num12].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy10[num12].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy10[num12].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
						if (num2 == 3 && ((ActiveInfo)VEnemy20[num12].GetComponent(typeof(ActiveInfo))).Inactive == flag)
						{
							VEnemy20[num12].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
							((asteroid)VEnemy20[num12].GetComponent(typeof(asteroid))).StartMoving();
							flag2 = true;
							break;
						}
					}
					num12++;
				}
			}
			// Rolls 13 and 14 reuse ConcordeShip pools 11 and 12, and rolls 15 and 16 reuse
			// TrogShip pools 13 and 14.
			if (randomChoice == 13 && !bBoss && bCanSpawn)
			{
				int num13 = 0;
				while (num13 < 2)
				{
					if (((ActiveInfo)VEnemy11[num13].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy11[num13].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((ConcordeShip)VEnemy11[num13].GetComponent(typeof(ConcordeShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num13++;
				}
			}
			if (randomChoice == 14 && !bBoss && bCanSpawn)
			{
				int num14 = 0;
				while (num14 < 2)
				{
					if (((ActiveInfo)VEnemy12[num14].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy12[num14].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((ConcordeShip)VEnemy12[num14].GetComponent(typeof(ConcordeShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num14++;
				}
			}
			if (randomChoice == 15 && !bBoss && bCanSpawn)
			{
				int num15 = 0;
				while (num15 < 2)
				{
					if (((ActiveInfo)VEnemy13[num15].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy13[num15].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((TrogShip)VEnemy13[num15].GetComponent(typeof(TrogShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num15++;
				}
			}
			if (randomChoice == 16 && !bBoss && bCanSpawn)
			{
				int num16 = 0;
				while (num16 < 2)
				{
					if (((ActiveInfo)VEnemy14[num16].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy14[num16].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((TrogShip)VEnemy14[num16].GetComponent(typeof(TrogShip))).StartMoving(false);
						flag2 = true;
						break;
					}
					num16++;
				}
			}
			// Rolls 17 to 20 all select the single trap pool 15, making it the most likely group
			// at 4 of 25. It is blocked by a boss but not by bCanSpawn.
			if (randomChoice > 16 && randomChoice < 21 && !bBoss)
			{
				int num17 = 0;
				while (num17 < 2)
				{
					if (((ActiveInfo)VEnemy15[num17].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy15[num17].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((Trap_Code)VEnemy15[num17].GetComponent(typeof(Trap_Code))).StartMoving();
						flag2 = true;
						break;
					}
					num17++;
				}
			}
			// Rolls 21 to 25 each own one SuperShips pool, numbered 21 through 25.
			if (randomChoice == 21 && !bBoss && bCanSpawn)
			{
				int num18 = 0;
				while (num18 < 2)
				{
					if (((ActiveInfo)VEnemy21[num18].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy21[num18].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((SuperShips)VEnemy21[num18].GetComponent(typeof(SuperShips))).StartMoving(false);
						flag2 = true;
						break;
					}
					num18++;
				}
			}
			if (randomChoice == 22 && !bBoss && bCanSpawn)
			{
				int num19 = 0;
				while (num19 < 2)
				{
					if (((ActiveInfo)VEnemy22[num19].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy22[num19].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((SuperShips)VEnemy22[num19].GetComponent(typeof(SuperShips))).StartMoving(false);
						flag2 = true;
						break;
					}
					num19++;
				}
			}
			if (randomChoice == 23 && !bBoss && bCanSpawn)
			{
				int num20 = 0;
				while (num20 < 2)
				{
					if (((ActiveInfo)VEnemy23[num20].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy23[num20].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((SuperShips)VEnemy23[num20].GetComponent(typeof(SuperShips))).StartMoving(false);
						flag2 = true;
						break;
					}
					num20++;
				}
			}
			if (randomChoice == 24 && !bBoss && bCanSpawn)
			{
				int num21 = 0;
				while (num21 < 2)
				{
					if (((ActiveInfo)VEnemy24[num21].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy24[num21].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((SuperShips)VEnemy24[num21].GetComponent(typeof(SuperShips))).StartMoving(false);
						flag2 = true;
						break;
					}
					num21++;
				}
			}
			if (randomChoice == 25 && !bBoss && bCanSpawn)
			{
				int num22 = 0;
				while (num22 < 2)
				{
					if (((ActiveInfo)VEnemy25[num22].GetComponent(typeof(ActiveInfo))).Inactive == flag)
					{
						VEnemy25[num22].transform.position = new Vector3(transform.position.x, 0f, UnityEngine.Random.Range(minHeight, maxHeight));
						((SuperShips)VEnemy25[num22].GetComponent(typeof(SuperShips))).StartMoving(false);
						flag2 = true;
						break;
					}
					num22++;
				}
			}
			// Only a successful reuse restarts the interval; after a miss counter stays above
			// spawnRate.
			if (flag2 == flag)
			{
				counter = 0f;
			}
		}
	}

	/// <summary>
	/// Advances Level by one, and from level 6 on each call also lowers the floor by 0.01. For
	/// example, it becomes 0.32 on reaching level 6 and 0.31 at level 7. That lowered floor holds
	/// until the next boss phase ends, when Update resets it to 0.33.
	/// </summary>
	public virtual void UpdateLevel()
	{
		Level++;
		if (Level > 5)
		{
			SpawnTime -= 0.01f;
		}
	}
}
