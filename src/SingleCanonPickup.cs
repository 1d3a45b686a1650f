using UnityEngine;

/// <summary>
/// Cannon pickup: the player's cannons fire for SingleCanonTime seconds.
/// </summary>
[System.Serializable]
public class SingleCanonPickup : MonoBehaviour {
	public int SingleCanonTime = 10;

	// Takes the picked-up object out of play.
	public virtual void RemovePickup () {
		Destroy(gameObject);
	}
}
