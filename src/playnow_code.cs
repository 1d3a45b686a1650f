/*
 * Makes a GUITexture act as a start button. Each frame it hit-tests the mouse and swaps the button
 * texture. A click plays the sound and loads scene 7 if the HelpCalled pref is 1, clearing
 * FirstTime first. Otherwise it loads scene 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class playnow_code : MonoBehaviour {
	private GUITexture StartButton;
	public Texture NormalButton;
	public Texture PressedButton;
	public AudioClip OverSound;
	/// <summary>
	/// This flag is set when the hover sound plays and cleared when the pointer leaves, so the
	/// sound plays once each time the pointer enters.
	/// </summary>
	public bool bOverPlayed = false;

	public virtual void Start () {
		StartButton = (GUITexture)gameObject.GetComponent(typeof(GUITexture));
	}

	public virtual void Update () {
		if(StartButton.HitTest(Input.mousePosition) != false){
			StartButton.texture = PressedButton;
			if(bOverPlayed == false){
				audio.PlayOneShot(OverSound);
				bOverPlayed = true;
			}
			if(Input.GetMouseButtonDown(0) != false){
				audio.PlayOneShot(OverSound);
				if(PlayerPrefs.GetInt("HelpCalled") == 1){
					PlayerPrefs.SetInt("FirstTime", 0);
					PlayerPrefs.Save();
					Application.LoadLevel(7);
				} else {
					Application.LoadLevel(1);
				}
			}
		} else {
			StartButton.texture = NormalButton;
			bOverPlayed = false;
		}
	}

	public virtual void Main () {
	}
}
