/*
 * Makes this object's GUITexture act as a button that loads scene index 5: a touch beginning
 * inside it, or a left click while the mouse is over it, plays the click sound and loads the
 * scene, while hovering shows the pressed texture. Start must cache the GUITexture before Update
 * uses it.
 */
using System;
using UnityEngine;

[Serializable]
public class mediaButtonCode : MonoBehaviour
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
            // Only a touch in its Began phase counts, so holding or sliding a finger onto the
            // button does nothing.
            if (touchArray[index].phase == TouchPhase.Began)
            {
                if (flag)
                {
                    audio.PlayOneShot(ClickSound);
                    Application.LoadLevel(5);
                }
            }
            index += 1;
        }
        if (StartButton.HitTest(Input.mousePosition))
        {
            StartButton.texture = PressedButton;
            // Cleared in the else branch when the mouse leaves, so the hover sound plays once per
            // entry rather than every frame.
            if (!bOverPlayed)
            {
                audio.PlayOneShot(OverSound);
                bOverPlayed = true;
            }
            if (Input.GetMouseButtonDown(0))
            {
                StartButton.texture = NormalButton;
                audio.PlayOneShot(ClickSound);
                Application.LoadLevel(5);
            }
        }
        else
        {
            StartButton.texture = NormalButton;
            bOverPlayed = false;
        }
    }
}
