using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Next button on ship selection; it advances the ship only while below 3, the highest ship.
/// </summary>
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class NextPlayerCode : MonoBehaviour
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
        foreach (Touch touch in touchArray)
        {
            inside = PushTexture.HitTest(touch.position);
            // Action to look for is when the user start to touch the screen (begined state)
            if (touch.phase == TouchPhase.Began)
            {
                if (inside)
                {
                    // The upper bound check lives here because IncreaseShip itself does not clamp.
                    if (((PlayerShipSelect)MainControl.GetComponent(typeof(PlayerShipSelect))).CurrentShip < 3)
                    {
                        ((PlayerShipSelect)MainControl.GetComponent(typeof(PlayerShipSelect))).IncreaseShip();
                    }
                }
            }
        }
        // Mouse input also drives the hover texture and sound. A click that comes with a touch is
        // that tap's own, already counted above.
        if (PushTexture.HitTest(Input.mousePosition))
        {
            PushTexture.texture = PressedButton;

            if (!bOverPlayed)
            {
                this.audio.PlayOneShot(OverSound);
                bOverPlayed = true;
            }

            if ((Input.GetMouseButtonDown(0)) && touchArray.Length == 0)
            {
                this.audio.PlayOneShot(ClickSound);

                if (((PlayerShipSelect)MainControl.GetComponent(typeof(PlayerShipSelect))).CurrentShip < 3)
                {
                    ((PlayerShipSelect)MainControl.GetComponent(typeof(PlayerShipSelect))).IncreaseShip();
                }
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
