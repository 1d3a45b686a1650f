/*
 * Each frame copies MaxLives from the shiphealth component on wPlayer into the GUIText on this
 * object, which Start looks up once and keeps.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LiveCounterShow : MonoBehaviour
{
    public GameObject wPlayer;
    private GUIText LivesText;

    // Use this for initialization
    public virtual void Start()
    {
        LivesText = (GUIText)this.gameObject.GetComponent(typeof(GUIText));
    }

    // Update is called once per frame
    public virtual void Update()
    {
        LivesText.text = ((shiphealth)wPlayer.GetComponent(typeof(shiphealth))).MaxLives.ToString();
    }

    public virtual void Main()
    {
    }
}
