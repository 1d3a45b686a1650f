/*
 * Saves the options screen in one call: both slider values become whole numbers, the antialias
 * toggle becomes 1 or 0, all of it is flushed, and then scene 1 loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UpdateSettings : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void ChangeSettings() {
		bool bOn = true;
		// Every lookup goes by object name, so the scene must hold objects named SoundVolume,
		// MusicVolume and Antialias.
		PlayerPrefs.SetInt("SoundVolume", (int)(((Slider)(GameObject.Find("SoundVolume")).GetComponent(typeof(Slider))).value));
		PlayerPrefs.SetInt("MusicVolume", (int)(((Slider)(GameObject.Find("MusicVolume")).GetComponent(typeof(Slider))).value));
		if(((Toggle)(GameObject.Find("Antialias")).GetComponent(typeof(Toggle))).isOn == bOn) PlayerPrefs.SetInt("AntiAlias", 1);
        else PlayerPrefs.SetInt("AntiAlias", 0);
        PlayerPrefs.Save();								
		Application.LoadLevel(1);
	}
}
