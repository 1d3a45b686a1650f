/*
 * Moves a projectile along x, removes it once x passes 12, and on touching an object tagged enemy
 * sends hit with 2 and MakeSparks with its position to that object and its children, then destroys
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletPlusCode : MonoBehaviour
{
	public float bulletSpeed;
	public bulletPlusCode ()
	{
		bulletSpeed = 24f;
	}
	
	public virtual void Start ()
	{
		// Only the x component is replaced; the y and z velocity stay as they were.
		Vector3 velocity = rigidbody.velocity;
		velocity.x = bulletSpeed;
		rigidbody.velocity = velocity;
	}
	
	public virtual void Update ()
	{
		if (!(transform.position.x <= 12)) {
			UnityEngine.Object.Destroy (gameObject);
		}
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "enemy") {
			other.BroadcastMessage ("hit", 2, SendMessageOptions.DontRequireReceiver);
			other.BroadcastMessage ("MakeSparks", gameObject.transform.position, SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy (gameObject);
		}	
	}
}
