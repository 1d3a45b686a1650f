using UnityEngine;

/// <summary>
/// Pool flag of a spawned enemy or trap: the spawner reuses an instance only while Inactive is
/// true, so a new instance starts parked.
/// </summary>
[System.Serializable]
public class ActiveInfo : MonoBehaviour {
	public bool Inactive = true;
}
