using UnityEngine;

/// <summary>
/// On the player: collects the experience orbs that touch it. Every OrbsPerLevel orbs raise the
/// level by one, which is handed on to the weapons and to the spawner.
/// </summary>
[System.Serializable]
public class experiencemanager : MonoBehaviour {
	public int level = 1;
	// Read by enemyspawner every frame; true during a boss fight.
	public bool bBoss;
	public int OrbsPerLevel = 10;
	private int orbs;

	public virtual void OnTriggerEnter (Collider other) {
		if(other.GetComponent<experience>() == null)
			return;
		Destroy(other.gameObject);
		orbs++;
		if(orbs % OrbsPerLevel == 0)
		{
			level++;
			GetComponent<weaponsystem>().levelup(level);
			GetComponent<UpdateGameLevel>().UpdateLevel();
		}
	}
}
