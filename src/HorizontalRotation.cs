/*
 * Spins the MediaShow object picked by this object's MediaActivator.HeroShow at 35 degrees per
 * second: about the forward axis when bRight is set, about the left axis when bUp is set, or both.
 */
using System;
using UnityEngine;

[Serializable]
public class HorizontalRotation : MonoBehaviour
{
	public GameObject Hero1;
	public GameObject Hero2;
	public bool bRight;
	public bool bUp;
	public GameObject[] MediaShow;

	public void Start()
	{
	}

	public void Update()
	{
		bool bTrue = true;
		if (bRight == bTrue)
		{
			// HeroShow is 1-based: 1 selects MediaShow[0].
			MediaShow[gameObject.GetComponent<MediaActivator>().HeroShow - 1].transform.Rotate(Vector3.forward * Time.deltaTime * (float)35);
		}
		if (bUp == bTrue)
		{
			MediaShow[gameObject.GetComponent<MediaActivator>().HeroShow - 1].transform.Rotate(Vector3.left * Time.deltaTime * (float)35);
		}
	}
}
