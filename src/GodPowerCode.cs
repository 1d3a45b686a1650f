using UnityEngine;

/// <summary>
/// God mode pickup: the player takes no damage for GodModeTime seconds.
/// </summary>
[System.Serializable]
public class GodPowerCode : MonoBehaviour {
	public int GodModeTime = 10;

	// Takes the picked-up object out of play.
	public virtual void RemoveGodPickup () {
		Destroy(gameObject);
	}
}
