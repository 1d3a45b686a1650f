/*
 * Makes this GUITexture act as a button. It shows PressedButton while the mouse is over it and
 * plays OverSound once per hover. A left click plays the sound again, restores NormalButton and
 * advances InfoPlayObj's InfoPlay_code to its next phase.
 */
using System;
using UnityEngine;

[Serializable]
public class InfoNextButton_code : MonoBehaviour
{
	public Texture NormalButton;
	public Texture PressedButton;
	public AudioClip OverSound;
	public bool bOverPlayed;
	public GameObject InfoPlayObj;

	private GUITexture StartButton;

	public void Start()
	{
		StartButton = gameObject.GetComponent<GUITexture>();
	}

	public void Update()
	{
		if (StartButton.HitTest(Input.mousePosition))
		{
			StartButton.texture = PressedButton;
			if (!bOverPlayed)
			{
				audio.PlayOneShot(OverSound);
				bOverPlayed = true;
			}
			if (Input.GetMouseButtonDown(0))
			{
				audio.PlayOneShot(OverSound);
				StartButton.texture = NormalButton;
				InfoPlayObj.GetComponent<InfoPlay_code>().UpdateFase();
			}
		}
		else
		{
			StartButton.texture = NormalButton;
			// Cleared on leaving, so the next hover plays the sound again.
			bOverPlayed = false;
		}
	}
}
