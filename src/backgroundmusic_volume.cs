using UnityEngine;

[System.Serializable]
public class backgroundmusic_volume : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		((AudioSource)(GetComponent(typeof(AudioSource)))).volume = (float)(PlayerPrefs.GetInt("MusicVolume"));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
