using UnityEngine;

/// <summary>
/// Bullet of the Concorde ships: fired straight, then pushed toward the player.
/// </summary>
[System.Serializable]
public class shipbullet : MonoBehaviour {

	// Removed once past x = -12, as enemybullet is.
	public virtual void Update () {
		if(transform.position.x < -12)
			Destroy(gameObject);
	}

	public virtual void GoToPlayer (float force) {
		GameObject target = GameObject.Find("player");
		if(target != null)
			rigidbody.AddForce((target.transform.position - transform.position).normalized * force);
	}

	public virtual void destroyBullet () {
		Destroy(gameObject);
	}
}
