/*
 * Keeps progress counters and unlock thresholds in fields backed by PlayerPrefs. Start or
 * LoadPlayerData fill the fields from saved keys, and AddUnlockPoints raises counters during play.
 * StorePlayerData writes the counters back, and CheckForUnlocks sets a flag key for each counter
 * that equals its threshold. The fields are the only state these calls share, so AddUnlockPoints
 * changes nothing on disk until StorePlayerData runs. CheckForUnlocks compares the values held in
 * memory, and a key that was never saved reads as 0.
 */
using UnityEngine;

[System.Serializable]
public class UnlockManager : MonoBehaviour {

	/// <summary>
	/// Each *_unlock value is the count at which CheckForUnlocks sets the matching flag; this class
	/// only reads thresholds from PlayerPrefs and never writes them.
	/// </summary>
	public int hero2_unlock;
	public int hero3_unlock;
	
	public int enemy1_unlock;
	public int enemy2_unlock;
	public int enemy3_unlock;
	public int enemy4_unlock;
	public int enemy5_unlock;
	public int enemy6_unlock;
	public int enemy7_unlock;
	
	public int scanon_unlock;
	public int tcanon_unlock;
	
	public int hero2_count;
	public int hero3_count;
	
	public int enemy1_count;
	public int enemy2_count;
	public int enemy3_count;
	public int enemy4_count;
	public int enemy5_count;
	public int enemy6_count;
	public int enemy7_count;	
	
	public int scanon_count;
	public int tcanon_count;

	// Use this for initialization
	public virtual void Start () {
		// Loads the thresholds and the counters, including the two cannon values that
		// LoadPlayerData leaves untouched.
		hero2_unlock = PlayerPrefs.GetInt("Hero2Unlock");
		hero3_unlock = PlayerPrefs.GetInt("Hero3Unlock");
		
		enemy1_unlock = PlayerPrefs.GetInt("Enemy1Unlock");
		enemy2_unlock = PlayerPrefs.GetInt("Enemy2Unlock");
		enemy3_unlock = PlayerPrefs.GetInt("Enemy3Unlock");
		enemy4_unlock = PlayerPrefs.GetInt("Enemy4Unlock");
		enemy5_unlock = PlayerPrefs.GetInt("Enemy5Unlock");
		enemy6_unlock = PlayerPrefs.GetInt("Enemy6Unlock");
		enemy7_unlock = PlayerPrefs.GetInt("Enemy7Unlock");
		
		scanon_unlock = PlayerPrefs.GetInt("SCanonUnlock");
		tcanon_unlock = PlayerPrefs.GetInt("TCanonUnlock");
											
		hero2_count = PlayerPrefs.GetInt("Hero2Count");
		hero3_count = PlayerPrefs.GetInt("Hero3Count");
		
		enemy1_count = PlayerPrefs.GetInt("Enemy1Count");
		enemy2_count = PlayerPrefs.GetInt("Enemy2Count");
		enemy3_count = PlayerPrefs.GetInt("Enemy3Count");
		enemy4_count = PlayerPrefs.GetInt("Enemy4Count");
		enemy5_count = PlayerPrefs.GetInt("Enemy5Count");
		enemy6_count = PlayerPrefs.GetInt("Enemy6Count");
		enemy7_count = PlayerPrefs.GetInt("Enemy7Count");	
						
		scanon_count = PlayerPrefs.GetInt("SCanonCount");
		tcanon_count = PlayerPrefs.GetInt("TCanonCount");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Rereads the same keys as Start except the SCanon and TCanon ones, so the scanon_* and
	/// tcanon_* fields keep whatever they held in memory.
	/// </summary>
	public virtual void LoadPlayerData()
	{
		hero2_unlock = PlayerPrefs.GetInt("Hero2Unlock");
		hero3_unlock = PlayerPrefs.GetInt("Hero3Unlock");
		
		enemy1_unlock = PlayerPrefs.GetInt("Enemy1Unlock");
		enemy2_unlock = PlayerPrefs.GetInt("Enemy2Unlock");
		enemy3_unlock = PlayerPrefs.GetInt("Enemy3Unlock");
		enemy4_unlock = PlayerPrefs.GetInt("Enemy4Unlock");
		enemy5_unlock = PlayerPrefs.GetInt("Enemy5Unlock");
		enemy6_unlock = PlayerPrefs.GetInt("Enemy6Unlock");
		enemy7_unlock = PlayerPrefs.GetInt("Enemy7Unlock");
		
		hero2_count = PlayerPrefs.GetInt("Hero2Count");
		hero3_count = PlayerPrefs.GetInt("Hero3Count");
		
		enemy1_count = PlayerPrefs.GetInt("Enemy1Count");
		enemy2_count = PlayerPrefs.GetInt("Enemy2Count");
		enemy3_count = PlayerPrefs.GetInt("Enemy3Count");
		enemy4_count = PlayerPrefs.GetInt("Enemy4Count");
		enemy5_count = PlayerPrefs.GetInt("Enemy5Count");
		enemy6_count = PlayerPrefs.GetInt("Enemy6Count");
		enemy7_count = PlayerPrefs.GetInt("Enemy7Count");
	}

	/// <summary>
	/// Counts one event. The enemy counter chosen by enemy (1 to 7) goes up by one, and any other
	/// value raises no enemy counter. Both hero counters rise on every call. Once a hero counter
	/// passes its threshold, each later call also raises the matching cannon counter: with
	/// hero2_unlock 5, the sixth call makes hero2_count 6 and scanon_count 1.
	/// </summary>
	public virtual void AddUnlockPoints(int enemy) { 
		
		if(enemy == 1) enemy1_count++;
		if(enemy == 2) enemy2_count++;
		if(enemy == 3) enemy3_count++;
		if(enemy == 4) enemy4_count++;
		if(enemy == 5) enemy5_count++;
		if(enemy == 6) enemy6_count++;
		if(enemy == 7) enemy7_count++;
		
		hero2_count++;
		hero3_count++;
		
		if(hero2_count > hero2_unlock) scanon_count++;
		if(hero3_count > hero3_unlock) tcanon_count++;		
	}
	
	/// <summary>
	/// Writes only the enemy and hero counters and then flushes with Save; the cannon counters and
	/// the thresholds are not written here.
	/// </summary>
	public virtual void StorePlayerData() { 
		
		PlayerPrefs.SetInt("Enemy1Count", enemy1_count);
		PlayerPrefs.SetInt("Enemy2Count", enemy2_count);
		PlayerPrefs.SetInt("Enemy3Count", enemy3_count);
		PlayerPrefs.SetInt("Enemy4Count", enemy4_count);
		PlayerPrefs.SetInt("Enemy5Count", enemy5_count);
		PlayerPrefs.SetInt("Enemy6Count", enemy6_count);
		PlayerPrefs.SetInt("Enemy7Count", enemy7_count);
		
		PlayerPrefs.SetInt("Hero2Count", hero2_count);
		PlayerPrefs.SetInt("Hero3Count", hero3_count);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Uses exact equality, so a flag is set only on a check where the counter sits exactly at its
	/// threshold: with a threshold of 10, a check at 9 or 11 sets nothing. Flags are only ever set
	/// to 1, never cleared, and each match saves at once.
	/// </summary>
	public virtual void CheckForUnlocks() {
		
		if(enemy1_count == enemy1_unlock) { PlayerPrefs.SetInt("Enemy1", 1); PlayerPrefs.Save(); }
		if(enemy2_count == enemy2_unlock) { PlayerPrefs.SetInt("Enemy2", 1); PlayerPrefs.Save(); }
		if(enemy3_count == enemy3_unlock) { PlayerPrefs.SetInt("Enemy3", 1); PlayerPrefs.Save(); }
		if(enemy4_count == enemy4_unlock) { PlayerPrefs.SetInt("Enemy4", 1); PlayerPrefs.Save(); }
		if(enemy5_count == enemy5_unlock) { PlayerPrefs.SetInt("Enemy5", 1); PlayerPrefs.Save(); }
		if(enemy6_count == enemy6_unlock) { PlayerPrefs.SetInt("Enemy6", 1); PlayerPrefs.Save(); }
		if(enemy7_count == enemy7_unlock) { PlayerPrefs.SetInt("Enemy7", 1); PlayerPrefs.Save(); }
		
		if(hero2_count == hero2_unlock) { PlayerPrefs.SetInt("Hero2", 1); PlayerPrefs.Save(); }
		if(hero3_count == hero3_unlock) { PlayerPrefs.SetInt("Hero3", 1); PlayerPrefs.Save(); }		
	}
}
