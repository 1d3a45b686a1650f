using UnityEngine;

[System.Serializable]
public class UpdateGameLevel : MonoBehaviour {

	public GameObject Spawner;
	
	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Forwards to the spawner's own UpdateLevel; Spawner must carry an enemyspawner component or
	/// the cast result is null.
	/// </summary>
	public virtual void UpdateLevel() {
		((enemyspawner)Spawner.GetComponent(typeof(enemyspawner))).UpdateLevel();
	}
}
