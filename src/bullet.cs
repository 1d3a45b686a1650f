/*
 * Drives a player bullet: it flies along +x, takes its damage from BulletType and the saved ship
 * choice, and on touching an enemy-tagged collider sends that object hit and MakeSparks, then
 * destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet : MonoBehaviour
{
	public float bulletSpeed = 24f;

	public int BulletType;

	private int BulletDamage;

	private int PlayerShip;

	public virtual void Start()
	{
		var velocity = rigidbody.velocity;
		velocity.x = bulletSpeed;
		rigidbody.velocity = velocity;
		PlayerShip = PlayerPrefs.GetInt("PlayerShip");
		if (PlayerShip == 0)
		{
			PlayerShip = 1;
		}
		if (BulletType == 0)
		{
			BulletDamage = 1;
		}
		if (BulletType == 1)
		{
			BulletDamage = 2;
		}
		if (BulletType == 2)
		{
			BulletDamage = 3;
		}
		// Damage is BulletType + 1; ship 2 takes one off but never below 1, and ship 3 adds one,
		// so type 2 on ship 3 deals 4.
		if (PlayerShip == 2 && BulletDamage > 1)
		{
			BulletDamage--;
		}
		if (PlayerShip == 3)
		{
			BulletDamage++;
		}
	}

	public virtual void Update()
	{
		if (transform.position.x > 12)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "enemy")
		{
			other.BroadcastMessage("hit", BulletDamage, SendMessageOptions.DontRequireReceiver);
			other.BroadcastMessage("MakeSparks", gameObject.transform.position, SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
