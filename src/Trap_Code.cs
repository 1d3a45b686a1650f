using UnityEngine;

/// <summary>
/// Pooled trap: drifts left hiding one of the seven traps, chosen anew each time it starts, and is
/// parked at x = 15 once picked up or past the left edge.
/// </summary>
[System.Serializable]
public class Trap_Code : MonoBehaviour {
	public int HidenTrap;
	public float speed = 3;

	public virtual void StartMoving () {
		HidenTrap = Random.Range(1, 8);
		rigidbody.velocity = new Vector3(-speed, 0, 0);
		GetComponent<ActiveInfo>().Inactive = false;
	}

	public virtual void Update () {
		if(transform.position.x < -12)
			RemovePickup();
	}

	public virtual void RemovePickup () {
		transform.position = new Vector3(15, 0, 0);
		GetComponent<ActiveInfo>().Inactive = true;
		rigidbody.velocity = Vector3.zero;
	}
}
