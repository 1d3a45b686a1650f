using UnityEngine;

/// <summary>
/// Shield pickup: adds CurrentShield to the player's shield.
/// </summary>
[System.Serializable]
public class ShieldPowerCode : MonoBehaviour {
	public int CurrentShield = 25;

	// Takes the picked-up object out of play.
	public virtual void RemoveShieldPickup () {
		Destroy(gameObject);
	}
}
