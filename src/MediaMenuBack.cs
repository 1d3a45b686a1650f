/*
 * Back button for a media menu scene. A touch that begins inside the GUITexture, or a left click
 * while the mouse is over it, plays ClickSound and loads scene 1. Hovering swaps in PressedButton
 * and plays OverSound once; leaving restores NormalButton and re-arms the sound.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MediaMenuBack : MonoBehaviour
{
    private GUITexture PushTexture;
    public Texture NormalButton;
    public Texture PressedButton;
    public AudioClip OverSound;
    /// <summary>
    /// True after OverSound has played for the current hover, so the sound plays once per entry
    /// rather than every frame.
    /// </summary>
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
        foreach (Touch touch in touchArray)
        {
            // Each touch is hit-tested separately, so any one new touch on the button is enough.
            inside = PushTexture.HitTest(touch.position);
            // Action to look for is when the user start to touch the screen (begined state)
            if (touch.phase == TouchPhase.Began)
            {
                if (inside)
                {
                    this.audio.PlayOneShot(ClickSound);
                    Application.LoadLevel(1);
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

            if ((Input.GetMouseButtonDown(0)))
            {
                this.audio.PlayOneShot(ClickSound);
                Application.LoadLevel(1);
                PushTexture.texture = NormalButton;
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
