using UnityEngine;

/// <summary>
/// Moves the player's ship on the play plane (x and z) with the Horizontal and Vertical axes at
/// shipSpeed units per second; traps change shipSpeed and hand their number to trap.
/// </summary>
[System.Serializable]
public class playercontrols : MonoBehaviour {
	public float shipSpeed = 12;
	public int trap;

	public virtual void Update () {
		transform.position = transform.position + new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * shipSpeed * Time.deltaTime;
	}
}
