using UnityEngine;

/// <summary>
/// Damage of an enemy bullet, added by the ship that fires it and read by shiphealth.
/// </summary>
[System.Serializable]
public class BulletDamage : MonoBehaviour {
	public int Damage;
}
