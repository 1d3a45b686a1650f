using UnityEngine;

/// <summary>
/// On the player: counts the enemies destroyed in this game.
/// </summary>
[System.Serializable]
public class SteamGoalsUnlocks : MonoBehaviour {
	public int Naves;

	public virtual void SumaNaves () {
		Naves++;
	}
}
