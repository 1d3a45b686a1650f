using UnityEngine;

/// <summary>
/// Bomb pickup: hits every enemy and clears the enemy bullets.
/// </summary>
[System.Serializable]
public class BombCode : MonoBehaviour {
	// Takes the picked-up object out of play.
	public virtual void RemovePickup () {
		Destroy(gameObject);
	}
}
