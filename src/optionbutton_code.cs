/*
 * Turns the attached GUITexture into a button leading to scene index 8. Each frame, touches that
 * begin inside it and left clicks over it play ClickSound and load that scene, and mouse hover
 * swaps NormalButton for PressedButton. Start caches the GUITexture that Update relies on.
 */
using System;
using UnityEngine;

[Serializable]
public class optionbutton_code : MonoBehaviour
{
    public Texture NormalButton;
    public Texture PressedButton;
    public AudioClip OverSound;
    public bool bOverPlayed;
    public AudioClip ClickSound;
    private GUITexture StartButton;

    public virtual void Start()
    {
        StartButton = (GUITexture)gameObject.GetComponent(typeof(GUITexture));
    }

    public virtual void Update()
    {
        bool flag;
        int index = 0;
        Touch[] touchArray = Input.touches;
        int length = touchArray.Length;
        while (index < length)
        {
            flag = StartButton.HitTest(touchArray[index].position);
            if (touchArray[index].phase == TouchPhase.Began)
            {
                if (flag)
                {
                    audio.PlayOneShot(ClickSound);
                    Application.LoadLevel(8);
                }
            }
            index += 1;
        }
        // Checked every frame after the touch loop, so mouse and touch input are handled
        // independently.
        if (StartButton.HitTest(Input.mousePosition))
        {
            StartButton.texture = PressedButton;
            if (!bOverPlayed)
            {
                audio.PlayOneShot(OverSound);
                // Stays true while the pointer remains over the button, so OverSound does not
                // repeat each frame.
                bOverPlayed = true;
            }
            if (Input.GetMouseButtonDown(0))
            {
                StartButton.texture = NormalButton;
                audio.PlayOneShot(ClickSound);
                Application.LoadLevel(8);
            }
        }
        else
        {
            StartButton.texture = NormalButton;
            bOverPlayed = false;
        }
    }
}
