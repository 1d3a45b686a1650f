using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Next button for the encyclopedia; each touch start or mouse click calls NextItem once.
/// </summary>
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class NextShowCode : MonoBehaviour
{
    public GameObject MainControl;
    private GUITexture PushTexture;
    public Texture NormalButton;
    public Texture PressedButton;
    public AudioClip OverSound;
    public bool bOverPlayed = false;
    public AudioClip ClickSound;

    // Use this for initialization
    public virtual void Start()
    {
        PushTexture = (GUITexture)this.gameObject.GetComponent(typeof(GUITexture));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        bool inside;

        // Check for multiple touches
        Touch[] touchArray = Input.touches;
        // A touch counts only on the frame it begins and inside the texture.
        foreach (Touch touch in touchArray)
        {
            inside = PushTexture.HitTest(touch.position);
            // Action to look for is when the user start to touch the screen (begined state)
            if (touch.phase == TouchPhase.Began)
            {
                if (inside)
                {
                    this.audio.PlayOneShot(ClickSound);
                    ((enciclopedia_script)MainControl.GetComponent(typeof(enciclopedia_script))).NextItem();
                }
            }
        }

        if (PushTexture.HitTest(Input.mousePosition))
        {
            PushTexture.texture = PressedButton;

            if (!bOverPlayed)
            {
                this.audio.PlayOneShot(OverSound);
                bOverPlayed = true;
            }

            // GetMouseButtonDown is true for one frame only, so a held button advances a single
            // item. A click that comes with a touch is that tap's own, already counted above.
            if ((Input.GetMouseButtonDown(0)) && touchArray.Length == 0)
            {
                this.audio.PlayOneShot(ClickSound);
                ((enciclopedia_script)MainControl.GetComponent(typeof(enciclopedia_script))).NextItem();
            }
        }

        else
        {
            PushTexture.texture = NormalButton;
            bOverPlayed = false;
        }
    }

    public virtual void Main()
    {
    }
}
