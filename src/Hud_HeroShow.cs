/*
 * Sets the HUD portrait texture from the saved PlayerShip choice (1, 2 or 3; any other value
 * leaves the texture unchanged), then fixes the object's local scale at 0.03 by 0.03 by 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Hud_HeroShow : MonoBehaviour
{
	public Texture Hero1Hud;
	public Texture Hero2Hud;
	public Texture Hero3Hud;

	public void Start()
	{
		if (PlayerPrefs.GetInt("PlayerShip") == 1)
		{
			GetComponent<GUITexture>().texture = Hero1Hud;
		}
		if (PlayerPrefs.GetInt("PlayerShip") == 2)
		{
			GetComponent<GUITexture>().texture = Hero2Hud;
		}
		if (PlayerPrefs.GetInt("PlayerShip") == 3)
		{
			GetComponent<GUITexture>().texture = Hero3Hud;
		}
		float scaleX = 0.03f;
		// localScale returns a copy, so each axis is changed on the copy and written back.
		Vector3 localScale = transform.localScale;
		localScale.x = scaleX;
		transform.localScale = localScale;
		float scaleY = 0.03f;
		localScale = transform.localScale;
		localScale.y = scaleY;
		transform.localScale = localScale;
		int scaleZ = 1;
		localScale = transform.localScale;
		localScale.z = scaleZ;
		transform.localScale = localScale;
	}

	public void Update()
	{
	}
}
