/*
 * Draws a per-enemy health bar by swapping the texture on a child object named "health" for one of
 * twelve entries of aTexture. The choice comes from the enemy's current health as a percentage of
 * its starting health. iEnemy picks which of seven enemy component types supplies the health, both
 * in Start, to record MaxHealth, and in GetHealth, every frame. Nothing happens in a level named
 * "media".
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HealthScript_JS : MonoBehaviour
{
	public Vector3 pos;

	public float xOffset;

	public float yOffset;

	/// <summary>
	/// Needs at least twelve entries: index 11 is used at 100 percent or more, and index 0 at 1 to
	/// 9 percent.
	/// </summary>
	public Texture[] aTexture;

	/// <summary>
	/// Selects the health source: 1 enemyship, 2 orbenemy, 3 TrogShip, 4 ConcordeShip, 5 asteroid,
	/// 6 UFighter_Boss, 7 SuperShips; any other value makes GetHealth return 0.
	/// </summary>
	public int iEnemy;

	private GameObject wHealth;

	/// <summary>
	/// Health read once in Start and used as the 100 percent mark; it must be nonzero, since Update
	/// divides by it.
	/// </summary>
	private int MaxHealth;

	public virtual void Start()
	{
		if (Application.loadedLevelName != "media")
		{
			if (iEnemy == 1)
			{
				MaxHealth = GetComponent<enemyship>().health;
			}
			if (iEnemy == 2)
			{
				MaxHealth = GetComponent<orbenemy>().health;
			}
			if (iEnemy == 3)
			{
				MaxHealth = GetComponent<TrogShip>().health;
			}
			if (iEnemy == 4)
			{
				MaxHealth = GetComponent<ConcordeShip>().health;
			}
			if (iEnemy == 5)
			{
				MaxHealth = GetComponent<asteroid>().health;
			}
			if (iEnemy == 6)
			{
				MaxHealth = GetComponent<UFighter_Boss>().health;
			}
			if (iEnemy == 7)
			{
				MaxHealth = GetComponent<SuperShips>().health;
			}
			// Walks the direct children; if several are named "health", the last one found is
			// kept.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is Transform))
				{
					current = RuntimeServices.Coerce(current, typeof(Transform));
				}
				Transform child = (Transform)current;
				if (child.name == "health")
				{
					wHealth = child.gameObject;
					UnityRuntimeServices.Update(enumerator, child);
				}
			}
		}
	}

	public virtual void Update()
	{
		int health = 0;
		bool bSet = false;
		if (Application.loadedLevelName != "media")
		{
			health = GetHealth();
			// The percent uses integer division, so it is truncated. Health 37 of MaxHealth 50
			// gives 3700 / 50 = 74, which first passes the above-72 test and picks aTexture[8];
			// bSet then blocks the lower tests.
			if (health * 100 / MaxHealth > 99)
			{
				wHealth.renderer.material.mainTexture = aTexture[11];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 90 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[10];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 81 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[9];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 72 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[8];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 63 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[7];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 54 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[6];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 45 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[5];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 36 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[4];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 27 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[3];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 18 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[2];
				bSet = true;
			}
			if (health * 100 / MaxHealth > 9 && !bSet)
			{
				wHealth.renderer.material.mainTexture = aTexture[1];
				bSet = true;
			}
			// Catches 1 to 9 percent; at 0 percent or below no test matches and the previous
			// texture stays.
			if (health * 100 / MaxHealth > 0 && health * 100 / MaxHealth < 10)
			{
				wHealth.renderer.material.mainTexture = aTexture[0];
				bSet = true;
			}
			Vector2 textureScale = wHealth.renderer.material.mainTextureScale;
			// A negative x scale mirrors the texture horizontally, and it is reapplied every
			// frame.
			textureScale.x = -1f;
			wHealth.renderer.material.mainTextureScale = textureScale;
		}
	}

	public virtual int GetHealth()
	{
		if (iEnemy == 1)
		{
			return gameObject.GetComponent<enemyship>().health;
		}
		if (iEnemy == 2)
		{
			return gameObject.GetComponent<orbenemy>().health;
		}
		if (iEnemy == 3)
		{
			return gameObject.GetComponent<TrogShip>().health;
		}
		if (iEnemy == 4)
		{
			return gameObject.GetComponent<ConcordeShip>().health;
		}
		if (iEnemy == 5)
		{
			return gameObject.GetComponent<asteroid>().health;
		}
		if (iEnemy == 6)
		{
			return gameObject.GetComponent<UFighter_Boss>().health;
		}
		if (iEnemy == 7)
		{
			return gameObject.GetComponent<SuperShips>().health;
		}
		return 0;
	}
}
