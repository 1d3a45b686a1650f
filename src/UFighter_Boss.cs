using UnityEngine;

/// <summary>
/// The boss; its health feeds HealthScript_JS.
/// </summary>
[System.Serializable]
public class UFighter_Boss : MonoBehaviour {
	public int health;
}
