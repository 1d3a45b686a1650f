using UnityEngine;

/// <summary>
/// Credits back button; mirrors credits_next but calls PrevTeam.
/// </summary>
[System.Serializable]
public class credits_prev : MonoBehaviour {

	public GameObject MainControl;
	private GUITexture PushTexture;
	public Texture NormalButton;
	public Texture PressedButton;
	public AudioClip OverSound;
	public bool bOverPlayed;
	public AudioClip ClickSound;

	// Use this for initialization
	public virtual void Start () {
		PushTexture = (GUITexture)(gameObject.GetComponent(typeof(GUITexture)));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// A touch screen also reports its tap as a mouse click, so the click counts only when no
		// touch came with it.
		bool bHit=false;
		Touch[] touches = Input.touches;
		
		foreach (Touch touch in touches) 
		{
			bHit = PushTexture.HitTest (touch.position);

            switch (touch.phase) 
            {
                case TouchPhase.Began:
                    if (bHit) 
                    {
                        audio.PlayOneShot(ClickSound);
                        ((credits_control_script)(MainControl.GetComponent(typeof(credits_control_script)))).PrevTeam();						
                    }
                    break;
            }
        }
		
		if(PushTexture.HitTest(Input.mousePosition))
		{
			PushTexture.texture = PressedButton;
			if(!bOverPlayed)
			{
				audio.PlayOneShot(OverSound);
				bOverPlayed = true;
			}
			
			if(Input.GetMouseButtonDown(0) && touches.Length == 0)
			{
				audio.PlayOneShot(ClickSound);
				((credits_control_script)(MainControl.GetComponent(typeof(credits_control_script)))).PrevTeam();				
			}
		}
		else
		{
			PushTexture.texture = NormalButton;
			bOverPlayed = false;
		}			
	}
}
