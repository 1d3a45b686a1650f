using UnityEngine;

/// <summary>
/// Extra power pickup: stores power 1 to 4 (destroy all, electric bolt, freeze, no shooting) for the player to use.
/// </summary>
[System.Serializable]
public class ExtraPowers_Script : MonoBehaviour {
	public int ExtraPower = 1;

	// Takes the picked-up object out of play.
	public virtual void RemovePickup () {
		Destroy(gameObject);
	}
}
