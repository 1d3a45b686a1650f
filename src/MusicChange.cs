/*
 * Shows a music volume value as text on the object named MusicInfo, which is looked up by name on
 * every call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class MusicChange : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    /// <summary>
    /// The value is printed after parseInt; for example, 75 becomes "Music volume  75%".
    /// </summary>
    public virtual void ChangingMusic(float MusicValue)
    {
        ((Text)GameObject.Find("MusicInfo").GetComponent(typeof(Text))).text = "Music volume  " + UnityBuiltins.parseInt(MusicValue) + "%";
    }

    public virtual void Main()
    {
    }
}
