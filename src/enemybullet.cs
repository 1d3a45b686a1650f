/*
 * Drives an enemy bullet: at start it gets a one-off push of 350 along the unit direction toward
 * the object named player, and it destroys itself past x = -12 or after 6 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class enemybullet : MonoBehaviour
{
	public float bulletSpeed = 24f;

	private GameObject target;

	private float lifeCounter;

	public virtual void Start()
	{
		target = GameObject.Find("player");
		if (target != null)
		{
			var vector = target.transform.position - transform.position;
			vector = vector.normalized;
			rigidbody.AddForce(vector * 350f);
		}
	}

	public virtual void Update()
	{
		lifeCounter += Time.deltaTime;
		if (transform.position.x < -12)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (lifeCounter > 6f)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void destroyBullet()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
