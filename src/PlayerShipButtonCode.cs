/*
 * Button that opens scene 3. A touch that begins inside the GUITexture, or a left click while the
 * mouse is over it, plays ClickSound and loads the scene. Hovering shows PressedButton and plays
 * OverSound once; moving off restores NormalButton and re-arms the sound.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class PlayerShipButtonCode : MonoBehaviour
{
    public Texture NormalButton;
    public Texture PressedButton;
    public AudioClip OverSound;
    /// <summary>
    /// Set on the first hover frame and cleared when the mouse leaves, so OverSound plays once per
    /// hover.
    /// </summary>
    public bool bOverPlayed = false;
    public AudioClip ClickSound;
    private GUITexture StartButton;

    // Use this for initialization
    public virtual void Start()
    {
        StartButton = (GUITexture)this.gameObject.GetComponent(typeof(GUITexture));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        bool inside;

        // Check for multiple touches
        Touch[] touchArray = Input.touches;
        // Every current touch is checked, so a new touch on the button triggers it regardless of
        // other fingers.
        foreach (Touch touch in touchArray)
        {
            inside = StartButton.HitTest(touch.position);
            // Action to look for is when the user start to touch the screen (begined state)
            if (touch.phase == TouchPhase.Began)
            {
                if (inside)
                {
                    this.audio.PlayOneShot(ClickSound);
                    Application.LoadLevel(3);
                }
            }
        }

        if (StartButton.HitTest(Input.mousePosition))
        {
            StartButton.texture = PressedButton;

            if (!bOverPlayed)
            {
                this.audio.PlayOneShot(OverSound);
                bOverPlayed = true;
            }

            if ((Input.GetMouseButtonDown(0)))
            {
                // The normal texture is restored before the scene load is requested.
                StartButton.texture = NormalButton;
                this.audio.PlayOneShot(ClickSound);
                Application.LoadLevel(3);
            }
        }

        else
        {
            StartButton.texture = NormalButton;
            bOverPlayed = false;
        }
    }

    public virtual void Main()
    {
    }
}
