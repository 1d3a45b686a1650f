using UnityEngine;

/// <summary>
/// Narration of the intro story: one clip for each step, 0 to 4.
/// </summary>
[System.Serializable]
public class StoryTell : MonoBehaviour {
	public AudioClip[] Story;

	public virtual void PlayStory (int step) {
		audio.PlayOneShot(Story[step]);
	}
}
