/*
 * Destroys its own game object once DestroyBolt seconds have passed, using a coroutine that Start
 * launches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class destroyBolt : MonoBehaviour {
	public float DestroyBolt;

	public virtual void Start () {
		StartCoroutine(CallDestroy());
	}

	public virtual void Update () {
	}

	public virtual IEnumerator CallDestroy () {
		yield return new WaitForSeconds(DestroyBolt);
		GameObject.Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
