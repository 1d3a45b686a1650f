/*
 * Runs a narrated intro slideshow on this object's renderer. Start hides the four later pictures,
 * and two seconds later WaitSpeak starts the first narration. ChangeToken plays the narration for
 * the current token, waits, advances the token and raises bAlphaDown. Update then runs ChangeAlpha
 * until the picture is nearly transparent, which clears bcalled so that Update calls ChangeStory
 * to put on the next material and raise bAlphaUp. AlphaUp fades that picture in and calls
 * ChangeToken again, and the cycle repeats until the token reaches 5 and another scene loads.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Intro_control : MonoBehaviour
{
    public Material intro02;
    public Material intro03;
    public Material intro04;
    public Material intro05;
    /// <summary>
    /// Narration step, counting from 0 to 5. ChangeToken plays the narration for the current value
    /// before advancing it, and ChangeStory picks the picture from the advanced value.
    /// </summary>
    private int token = 0;
    /// <summary>
    /// False tells Update to call ChangeStory once. Start sets it true so the first picture is not
    /// swapped before any narration.
    /// </summary>
    private bool bcalled = false;
    private float opacity = 1f;
    private bool bAlphaDown = false;
    /// <summary>
    /// True while a fade step coroutine is pending, so Update starts at most one ChangeAlpha or
    /// AlphaUp step at a time.
    /// </summary>
    private bool bChanging = false;
    private bool MoveOn = false;
    private bool bAlphaUp = false;
    public GameObject StoryVoz;

    // initializing
    public virtual void Start()
    {
        Color c2 = intro02.color;
        c2.a = 0;
        intro02.color = c2;
        Color c3 = intro03.color;
        c3.a = 0;
        intro03.color = c3;
        Color c4 = intro04.color;
        c4.a = 0;
        intro04.color = c4;
        Color c5 = intro05.color;
        c5.a = 0;
        intro05.color = c5;

        StartCoroutine(WaitSpeak(2));
        bcalled = true;
    }


    public virtual void Update()
    {
        // Skipping to scene 7 is allowed unless FirstTime is 1. A missing key reads as 0, so
        // skipping is allowed then too.
        if (PlayerPrefs.GetInt("FirstTime")!=1)
        {
          if (Input.GetKey(KeyCode.Space) || Input.GetButton("A_1"))
          {
            Application.LoadLevel(7);
          }
        }
        if (!bcalled)
        {
            ChangeStory();
            bcalled = true;
        }
        if (bAlphaDown && !bChanging)
        {
            StartCoroutine(ChangeAlpha());
            bChanging = true;
        }

        if (bAlphaUp && !bChanging)
        {
            StartCoroutine(AlphaUp());
            bChanging = true;
        }
    }

    // change alpha on the story picture to change to the next step
    public virtual System.Collections.IEnumerator ChangeAlpha()
    {
        // Each run is one 0.1 step: the alpha is read before the wait and written after it, then
        // bChanging is cleared so Update starts the next step. From 1.0 it takes about ten steps
        // to fall below 0.1.
        float opacTemp = this.gameObject.renderer.material.color.a;
        opacTemp -= 0.1f;
        yield return new WaitForSeconds(0.1f);
        float y;
        float a = y = opacTemp;
        Color z;
        Color h = z = this.gameObject.renderer.material.color;
        float @as;
        h.a = @as = a;
        Color by;
        this.gameObject.renderer.material.color = by = h;

        bChanging = false;

        if (this.gameObject.renderer.material.color.a < 0.1f)
        {
            bAlphaDown = false;
            MoveOn = true;
            this.bcalled = false;
        }
    }

    // change alpha on the story picture to show it
    public virtual System.Collections.IEnumerator AlphaUp()
    {
        float opacTemp = this.gameObject.renderer.material.color.a;
        opacTemp += 0.1f;
        yield return new WaitForSeconds(0.1f);
        float y;
        float a = y = opacTemp;
        Color z;
        Color h = z = this.gameObject.renderer.material.color;
        float @as;
        h.a = @as = a;
        Color by;
        this.gameObject.renderer.material.color = by = h;

        bChanging = false;

        if (this.gameObject.renderer.material.color.a > 0.9f)
        {
            bAlphaUp = false;
            MoveOn = true;

            // Wait in seconds for each token's narration: 7, 13, 25 and 5 for tokens 1 to 4.
            if (token == 1)
            {
                StartCoroutine(ChangeToken(7));
            }

            if (token == 2)
            {
                StartCoroutine(ChangeToken(13));
            }

            if (token == 3)
            {
                StartCoroutine(ChangeToken(25));
            }

            if (token == 4)
            {
                StartCoroutine(ChangeToken(5));
            }
        }
    }

    public virtual System.Collections.IEnumerator WaitSpeak(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);

        if (this.token == 0)
        {
            StartCoroutine(ChangeToken(4));
        }
    }

    // plays the narration and advances to the next step
    public virtual System.Collections.IEnumerator ChangeToken(float espera)
    {
        ((StoryTell)StoryVoz.GetComponent(typeof(StoryTell))).PlayStory(token);
        // The wait lets the narration play before the token advances and the current picture
        // starts fading out.
        yield return new WaitForSeconds(espera);
        this.token++;
        this.bAlphaDown = true;
        this.bChanging = false;

        // Token 5 follows the fourth picture's narration. A FirstTime of 1 is reset to 0 and leads
        // to scene 10; any other value leads to scene 7.
        if (token == 5)
        {
            if (PlayerPrefs.GetInt("FirstTime") == 1)
            {
                PlayerPrefs.SetInt("FirstTime", 0);
                PlayerPrefs.Save();
                Application.LoadLevel(10);
            }
            else
            {
                PlayerPrefs.Save();
                Application.LoadLevel(7);
            }
        }
    }

    // called when the setting of the next story composition
    public virtual void ChangeStory()
    {
        if (token == 1)
        {
            this.gameObject.renderer.material = intro02;
        }

        if (token == 2)
        {
            this.gameObject.renderer.material = intro03;
        }

        if (token == 3)
        {
            this.gameObject.renderer.material = intro04;
        }

        if (token == 4)
        {
            this.gameObject.renderer.material = intro05;
        }

        bAlphaUp = true;
        this.bChanging = false;
        this.bcalled = false;
    }

    public virtual void Main()
    {
    }
}
