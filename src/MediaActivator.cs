/*
 * Shows one entry of MediaShow at a time by enabling every renderer under it and disabling those
 * under all other entries. HeroShow is the 1-based position of the shown entry. Start shows the
 * first entry, and the next and back buttons step HeroShow and call ActivateHeros again.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MediaActivator : MonoBehaviour
{
    public int HeroShow = 0;
    public GameObject[] MediaShow;

    // Use this for initialization
    public virtual void Start()
    {
        HeroShow = 1;
        ActivateHeros();
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void ActivateHeros()
    {
        for (int i = 0; i < MediaShow.Length; i++)
        {
            // The index is 0-based and HeroShow is 1-based. With HeroShow 2 and three entries,
            // entry 1 is shown and entries 0 and 2 are hidden.
            if (i == (HeroShow - 1))
            {
                Renderer[] rendererArray = MediaShow[i].GetComponentsInChildren<Renderer>();
                foreach (Renderer Renderers in rendererArray)
                {
                    Renderers.enabled = true;
                }
            }

            if (i != (HeroShow - 1))
            {
                Renderer[] rendererArray = MediaShow[i].GetComponentsInChildren<Renderer>();
                foreach (Renderer Renderers in rendererArray)
                {
                    Renderers.enabled = false;
                }
            }
        }
    }

    // next button
    public virtual void NextUnlockObject()
    {
        HeroShow++;
        // HeroShow is clamped at the last entry, so Next on the final item leaves that item shown.
        if (HeroShow > MediaShow.Length)
        {
            HeroShow = MediaShow.Length;
        }

        ActivateHeros();
    }

    // back button
    public virtual void PreviousUnlockObject()
    {
        HeroShow--;
        if (HeroShow == 0)
        {
            HeroShow = 1;
        }

        ActivateHeros();
    }

    public virtual void Main()
    {
    }
}
