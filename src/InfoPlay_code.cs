/*
 * Steps a help screen through phases by toggling its info panels and two buttons. iFase starts at
 * 1; each UpdateFase call raises it, and NextFase then shows phase 2 or phase 3, while later
 * phases change nothing. Start stores HelpCalled = 1 in PlayerPrefs and saves it.
 */
using System;
using UnityEngine;

[Serializable]
public class InfoPlay_code : MonoBehaviour
{
	public GameObject wInfoa;
	public GameObject wInfob;
	public GameObject wInfoa_5;
	public GameObject wBoton1;
	public GameObject wBoton2;

	private int iFase;

	public InfoPlay_code()
	{
		iFase = 1;
	}

	public void Start()
	{
		PlayerPrefs.SetInt("HelpCalled", 1);
		PlayerPrefs.Save();
	}

	public void Update()
	{
	}

	public virtual void FaseTwo()
	{
		wInfoa.active = false;
		wBoton1.active = false;
		wInfob.active = true;
		wBoton2.active = true;
	}

	public virtual void NextFase()
	{
		if (iFase == 2)
		{
			wInfoa.SetActive(false);
			wInfoa_5.SetActive(true);
			wInfob.SetActive(false);
			wBoton2.SetActive(false);
			Vector3 position = wBoton1.transform.position;
			// Phase 2 also moves wBoton1 to x = 0.85, and phase 3 then hides it.
			position.x = 0.85f;
			wBoton1.transform.position = position;
		}
		if (iFase == 3)
		{
			wInfoa.SetActive(false);
			wInfoa_5.SetActive(false);
			wInfob.SetActive(true);
			wBoton1.SetActive(false);
			wBoton2.SetActive(true);
		}
	}

	public virtual void UpdateFase()
	{
		iFase++;
		NextFase();
	}
}
