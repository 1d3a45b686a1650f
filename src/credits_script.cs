/*
 * Turns a GUITexture into a button that loads scene 12. A touch that begins on it, or a left click
 * while the mouse is over it, plays the click sound and loads that scene. While the mouse hovers,
 * the button shows the pressed texture and plays the hover sound once per entry.
 */
using UnityEngine;

[System.Serializable]
public class credits_script : MonoBehaviour {

	public Texture NormalButton;
	public Texture PressedButton;
	public AudioClip OverSound;
	public bool bOverPlayed;
	public AudioClip ClickSound;
	private GUITexture StartButton;

	// Use this for initialization
	public virtual void Start () {
		StartButton = (GUITexture)(gameObject.GetComponent(typeof(GUITexture)));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		bool bHit=false;
		Touch[] touches = Input.touches;
		
		foreach (Touch touch in touches) {
						bHit = StartButton.HitTest (touch.position);
                        switch (touch.phase) {
                        case TouchPhase.Began:
                                if (bHit) {
                                        audio.PlayOneShot(ClickSound);
                                        Application.LoadLevel (12);
                                }

                                break;
                        }
                }

		// Only the mouse drives the hover state; when the mouse leaves, the normal texture returns
		// and the hover sound is rearmed.
		if(StartButton.HitTest(Input.mousePosition))
		{
			StartButton.texture = PressedButton;
			if(!bOverPlayed)
			{
				audio.PlayOneShot(OverSound);
				bOverPlayed = true;
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				StartButton.texture = NormalButton;
				audio.PlayOneShot(ClickSound);
				Application.LoadLevel(12);
			}
		}
		else
		{
			StartButton.texture = NormalButton;
			bOverPlayed = false;
		}		
	}
}
