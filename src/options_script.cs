/*
 * When the options scene starts, sets the sound and music sliders and their percentage labels,
 * plus the anti-alias toggle, from saved PlayerPrefs values. Missing keys read as 0, so an unset
 * volume shows 0%.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class options_script : MonoBehaviour
{
    public virtual void Start()
    {
        ((Slider)GameObject.Find("SoundVolume").GetComponent(typeof(Slider))).value = (float)PlayerPrefs.GetInt("SoundVolume");
        ((Text)GameObject.Find("SoundInfo").GetComponent(typeof(Text))).text = "Sound volume  " + PlayerPrefs.GetInt("SoundVolume").ToString() + "%";
        ((Slider)GameObject.Find("MusicVolume").GetComponent(typeof(Slider))).value = (float)PlayerPrefs.GetInt("MusicVolume");
        ((Text)GameObject.Find("MusicInfo").GetComponent(typeof(Text))).text = "Music volume  " + PlayerPrefs.GetInt("MusicVolume").ToString() + "%";
        // Only a stored value of exactly 1 turns the toggle on; 0, a missing key or any other
        // number leaves it off.
        if (PlayerPrefs.GetInt("AntiAlias") == 1)
        {
            ((Toggle)GameObject.Find("Antialias").GetComponent(typeof(Toggle))).isOn = true;
        }
        else
        {
            ((Toggle)GameObject.Find("Antialias").GetComponent(typeof(Toggle))).isOn = false;
        }
    }

    public virtual void Update()
    {
    }
}
