using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Forwards straight to level 2 as soon as this scene starts.
/// </summary>
[Serializable]
public class LoadingCode : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
        Application.LoadLevel(2);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
