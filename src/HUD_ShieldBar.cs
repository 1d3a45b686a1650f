/*
 * Chooses one of twenty-one shield-bar textures for the GUITexture on this object every frame,
 * from the PlayerShield value of the shiphealth component on wPlayer. Start caches the GUITexture
 * once. Update then runs each band test in turn with no else, so when more than one test matches,
 * the last match sets the texture. For whole-number shield values the bands do not overlap, so
 * exactly one texture is set.
 */
using System;
using UnityEngine;

[Serializable]
public class HUD_ShieldBar : MonoBehaviour
{
	/// <summary>
	/// Must carry a shiphealth component, which is looked up anew for every comparison in Update.
	/// </summary>
	public GameObject wPlayer;
	/// <summary>
	/// Each texture is named by the top of the band it shows: Shield95 covers 91 to 95, and
	/// Shield05 covers 1 to 5.
	/// </summary>
	public Texture Shield100;
	public Texture Shield95;
	public Texture Shield90;
	public Texture Shield85;
	public Texture Shield80;
	public Texture Shield75;
	public Texture Shield70;
	public Texture Shield65;
	public Texture Shield60;
	public Texture Shield55;
	public Texture Shield50;
	public Texture Shield45;
	public Texture Shield40;
	public Texture Shield35;
	public Texture Shield30;
	public Texture Shield25;
	public Texture Shield20;
	public Texture Shield15;
	public Texture Shield10;
	public Texture Shield05;
	public Texture Shield00;

	/// <summary>
	/// Found in Start and then written by every matching test in Update, which relies on Start
	/// having found it.
	/// </summary>
	private GUITexture wShield;

	public void Start()
	{
		wShield = gameObject.GetComponent<GUITexture>();
		if (wShield == (UnityEngine.Object)null)
		{
			Debug.Log("I Can't Find GUITexture Component");
		}
	}

	public void Update()
	{
		// Shield values above 95 show the full bar; each band below is five points wide.
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 95)
		{
			// This test runs before the narrower ones; for a whole value of 96 or more none of
			// them match afterwards, so Shield100 stays.
			wShield.texture = Shield100;
		}
		// Example: a shield of 73 fails every test until the 70–75 one (above 70, below 76), which
		// sets Shield75; no later test matches 73, so it stays.
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 90 && wPlayer.GetComponent<shiphealth>().PlayerShield < 96)
		{
			wShield.texture = Shield95;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 85 && wPlayer.GetComponent<shiphealth>().PlayerShield < 91)
		{
			wShield.texture = Shield90;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 80 && wPlayer.GetComponent<shiphealth>().PlayerShield < 86)
		{
			wShield.texture = Shield85;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 75 && wPlayer.GetComponent<shiphealth>().PlayerShield < 81)
		{
			wShield.texture = Shield80;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 70 && wPlayer.GetComponent<shiphealth>().PlayerShield < 76)
		{
			wShield.texture = Shield75;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 65 && wPlayer.GetComponent<shiphealth>().PlayerShield < 71)
		{
			wShield.texture = Shield70;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 60 && wPlayer.GetComponent<shiphealth>().PlayerShield < 66)
		{
			wShield.texture = Shield65;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 55 && wPlayer.GetComponent<shiphealth>().PlayerShield < 61)
		{
			wShield.texture = Shield60;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 50 && wPlayer.GetComponent<shiphealth>().PlayerShield < 56)
		{
			wShield.texture = Shield55;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 45 && wPlayer.GetComponent<shiphealth>().PlayerShield < 51)
		{
			wShield.texture = Shield50;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 40 && wPlayer.GetComponent<shiphealth>().PlayerShield < 46)
		{
			wShield.texture = Shield45;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 35 && wPlayer.GetComponent<shiphealth>().PlayerShield < 41)
		{
			wShield.texture = Shield40;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 30 && wPlayer.GetComponent<shiphealth>().PlayerShield < 36)
		{
			wShield.texture = Shield35;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 25 && wPlayer.GetComponent<shiphealth>().PlayerShield < 31)
		{
			wShield.texture = Shield30;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 20 && wPlayer.GetComponent<shiphealth>().PlayerShield < 26)
		{
			wShield.texture = Shield25;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 15 && wPlayer.GetComponent<shiphealth>().PlayerShield < 21)
		{
			wShield.texture = Shield20;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 10 && wPlayer.GetComponent<shiphealth>().PlayerShield < 16)
		{
			wShield.texture = Shield15;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 5 && wPlayer.GetComponent<shiphealth>().PlayerShield < 11)
		{
			wShield.texture = Shield10;
		}
		// Whole values 1 through 5 land here; the last test takes 0 and every negative value.
		if (wPlayer.GetComponent<shiphealth>().PlayerShield > 0 && wPlayer.GetComponent<shiphealth>().PlayerShield < 6)
		{
			wShield.texture = Shield05;
		}
		if (wPlayer.GetComponent<shiphealth>().PlayerShield < 1)
		{
			wShield.texture = Shield00;
		}
	}
}
