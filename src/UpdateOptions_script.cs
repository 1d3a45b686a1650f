/*
 * Turns a GUITexture into the confirm button of the options screen. A touch that begins on it, or
 * a left click while the mouse is over it, saves the two slider values and the antialias toggle to
 * PlayerPrefs and then loads scene 1. While the mouse hovers over it, the button shows the pressed
 * texture and plays the hover sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UpdateOptions_script : MonoBehaviour {


	public Texture NormalButton;
	public Texture PressedButton;
	public AudioClip OverSound;
	public bool bOverPlayed;
	public AudioClip ClickSound;
	/// <summary>
	/// Looked up once in Start and used by every hit test in Update, so the object must carry a
	/// GUITexture.
	/// </summary>
	private GUITexture StartButton;

	// Use this for initialization
	public virtual void Start () {
		StartButton = (GUITexture)(gameObject.GetComponent(typeof(GUITexture)));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		bool bHit=false;
		Touch[] touches = Input.touches;
		bool bOn = true;
		
		foreach (Touch touch in touches) {
						bHit = StartButton.HitTest (touch.position);
                        switch (touch.phase) {
                        case TouchPhase.Began:
                                if (bHit) {
                                        audio.PlayOneShot(ClickSound);
 										
 										// The int cast drops any fraction, so a slider at 73.6 is
 										// stored as 73; backgroundmusic_volume later divides
 										// MusicVolume by 100 to set the volume.
 										PlayerPrefs.SetInt("SoundVolume", (int)(((Slider)(GameObject.Find("SoundVolume")).GetComponent(typeof(Slider))).value));
										PlayerPrefs.SetInt("MusicVolume", (int)(((Slider)(GameObject.Find("MusicVolume")).GetComponent(typeof(Slider))).value));
										if (((Toggle)(GameObject.Find("Antialias")).GetComponent(typeof(Toggle))).isOn == bOn) PlayerPrefs.SetInt("AntiAlias", 1);
										else PlayerPrefs.SetInt("AntiAlias", 0);
										PlayerPrefs.Save();
                                        
                                        Application.LoadLevel (1);
                                }

                                break;
                        }
                }
		
		if(StartButton.HitTest(Input.mousePosition))
		{
			StartButton.texture = PressedButton;
			// bOverPlayed limits the hover sound to once per entry; it is reset only when the
			// pointer leaves the button.
			if(!bOverPlayed)
			{
				audio.PlayOneShot(OverSound);
				bOverPlayed = true;
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				StartButton.texture = NormalButton;
				audio.PlayOneShot(ClickSound);

				PlayerPrefs.SetInt("SoundVolume", (int)(((Slider)(GameObject.Find("SoundVolume")).GetComponent(typeof(Slider))).value));
				PlayerPrefs.SetInt("MusicVolume", (int)(((Slider)(GameObject.Find("MusicVolume")).GetComponent(typeof(Slider))).value));
				if(((Toggle)(GameObject.Find("Antialias")).GetComponent(typeof(Toggle))).isOn == bOn) PlayerPrefs.SetInt("AntiAlias", 1);
				else PlayerPrefs.SetInt("AntiAlias", 0);
				PlayerPrefs.Save();								
				
				Application.LoadLevel(1);
			}

		}
		else
		{
			StartButton.texture = NormalButton;
			bOverPlayed = false;
		}		
	}
}
