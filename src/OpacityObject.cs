/*
 * Start gives this object a random background material from BackMat and sets that material's alpha
 * to opacity, which defaults to 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class OpacityObject : MonoBehaviour
{
    public float opacity = 0f;
    public int BackGroundToken = 0;
    public Material[] BackMat;

    // Use this for initialization
    public virtual void Start()
    {
        ChangeBackground();
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void ChangeBackground()
    {
        // The integer Random.Range excludes its upper bound, so this yields 1 to 24 and the index
        // below runs from 0 to 23. BackMat needs at least 24 entries.
        BackGroundToken = UnityEngine.Random.Range(1, 25);
        if (BackGroundToken == 25)
        {
            BackGroundToken = 1;
        }

        this.renderer.material = BackMat[BackGroundToken - 1];
        float a = opacity;
        Color h = this.renderer.material.color;
        float x;
        h.a = x = a;
        Color y;
        this.renderer.material.color = y = h;
    }

    public virtual void Main()
    {
    }
}
