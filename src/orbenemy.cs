using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled orb enemy: drifts left without firing, can be frozen for a time, and is parked at
/// x = 15 when destroyed or past the left edge.
/// </summary>
[System.Serializable]
public class orbenemy : MonoBehaviour {
	public int health = 2;
	public int MaxHealth = 2;
	public float speed = 3;
	public GameObject explosion;
	public GameObject expOrb;
	public int expDrop = 3;
	private GameObject wPlayer;
	private int DeathPoints = 3;

	public virtual void Start () {
		wPlayer = GameObject.Find("player");
	}

	// RestoreMove passes true, so resuming from a freeze leaves Inactive as it is.
	public virtual void StartMoving (bool bFreeze) {
		rigidbody.velocity = new Vector3(-speed, 0, 0);
		if(!bFreeze)
			GetComponent<ActiveInfo>().Inactive = false;
	}

	public virtual void Update () {
		if(transform.position.x < -12)
			RemoveObject();
	}

	public virtual void RemoveObject () {
		transform.position = new Vector3(15, 0, 0);
		GetComponent<ActiveInfo>().Inactive = true;
		health = MaxHealth;
		rigidbody.velocity = Vector3.zero;
	}

	public virtual void hit (int damage) {
		if(GetComponent<ActiveInfo>().Inactive)
			return;
		health -= damage;
		if(health <= 0)
		{
			wPlayer.GetComponent<ScoreManager>().wScore += DeathPoints;
			wPlayer.GetComponent<EnemyExplosions>().DoExplosion();
			wPlayer.GetComponent("SteamGoalsUnlocks").SendMessage("SumaNaves");
			for(int i = 0; i < expDrop; i++)
				Instantiate(expOrb, transform.position, Quaternion.Euler(-90, 0, 0));
			Instantiate(explosion, transform.position, Quaternion.Euler(-90, Random.Range(-180, 180), 0));
			RemoveObject();
		}
	}

	public virtual void Freeze (int tiempo) {
		if(!GetComponent<ActiveInfo>().Inactive)
		{
			rigidbody.velocity = Vector3.zero;
			StartCoroutine(RestoreMove(tiempo));
		}
	}

	public virtual IEnumerator RestoreMove (int tiempo) {
		yield return new WaitForSeconds(tiempo);
		if(!GetComponent<ActiveInfo>().Inactive)
			StartMoving(true);
	}
}
