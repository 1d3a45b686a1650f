/*
 * Launches this rigidbody in a random flat direction, then each frame pulls it toward the object
 * named player.
 */
using System;
using UnityEngine;

[Serializable]
public class experience : MonoBehaviour
{
	private GameObject target;

	public virtual void Start()
	{
		target = GameObject.Find("player");
		// Integer Range excludes 4, so each axis gets -4 to 3.
		rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-4, 4), 0f, UnityEngine.Random.Range(-4, 4));
	}

	public virtual void Update()
	{
		if (target != null)
		{
			Vector3 vector = target.transform.position - transform.position;
			vector = vector.normalized;
			rigidbody.AddForce(vector * 1000f * Time.deltaTime);
		}
	}
}
