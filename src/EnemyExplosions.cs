using UnityEngine;

/// <summary>
/// On the player: plays the explosion sound of a destroyed enemy.
/// </summary>
[System.Serializable]
public class EnemyExplosions : MonoBehaviour {
	public AudioClip ExplosionSound;

	public virtual void DoExplosion () {
		audio.PlayOneShot(ExplosionSound);
	}
}
