/*
 * Shows one of 23 slides on fondo's material and steps through them with wraparound at both ends.
 */
using UnityEngine;

[System.Serializable]
public class enciclopedia_script : MonoBehaviour {

	public Texture[] slides;
	public GameObject fondo;
	/// <summary>
	/// Counts from 1 and stays within 1 to 23, so slides needs at least 23 entries; from 23,
	/// NextItem wraps to 1 and shows slides[0].
	/// </summary>
	private int item;

	// Use this for initialization
	public virtual void Start () {
		item = 1;
		fondo.renderer.material.mainTexture = slides[0];
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void NextItem(){
		item++;
		if(item == 24) item=1;
		fondo.renderer.material.mainTexture = slides[item-1];
		
	}
	public virtual void PreviousItem(){
		item--;
		if(item == 0) item=23;
		fondo.renderer.material.mainTexture = slides[item-1];
	}
}
