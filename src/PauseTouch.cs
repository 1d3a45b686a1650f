using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Pause control that deactivates its own object on start.
/// </summary>
[Serializable]
public class PauseTouch : MonoBehaviour
{
    public Texture NormalTexture;
    public Texture PushTexture;
    private GUITexture PauseB;
    private bool Pausado = false;

    // Use this for initialization
    public virtual void Start()
    {
        this.active = false;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        bool inside = false;
    }

    public virtual void Main()
    {
    }
}
