using UnityEngine;

[System.Serializable]
public class backgroundmusic_volume : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		((AudioSource)(GetComponent(typeof(AudioSource)))).volume = PlayerPrefs.GetInt("MusicVolume") / 100f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
