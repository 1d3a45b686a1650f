using UnityEngine;

/// <summary>
/// Health pickup: adds CurrentHealth to the player.
/// </summary>
[System.Serializable]
public class GenerateHealth : MonoBehaviour {
	public int CurrentHealth = 25;

	// Takes the picked-up object out of play.
	public virtual void RemoveHealthPickup () {
		Destroy(gameObject);
	}
}
