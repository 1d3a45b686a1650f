/*
 * Fills a scrollbar step by step and loads scene 1 after EndTime seconds. Update starts Comienza
 * only while called is false. Comienza clears the flag after its one-second wait, so one step runs
 * at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class timer_move : MonoBehaviour {
	public Scrollbar TimeBar;
	float EndTime= 10;
	float counter= 0;
	bool called = false;

	public virtual void Start () {
		StartCoroutine(Cierralo());
	}

	public virtual void Update () {
		if(called == false) {
			StartCoroutine(Comienza());
			called = true;
		}
	}

	public virtual IEnumerator Cierralo () {
		yield return new WaitForSeconds(EndTime);
		Application.LoadLevel(1);
	}

	public virtual IEnumerator Comienza () {
		yield return new WaitForSeconds(1);
		counter = counter + 10;
		// The counter grows by 10 per step, so after three steps it is 30 and the size is 0.3.
		TimeBar.size = counter/100;
		called = false;
	}

	public virtual void Main () {
	}
}
