/*
 * Tints the object while the pointer is over it and lets the user drag it with the left mouse
 * button at its original screen depth. Start caches the shared material color so that OnMouseExit
 * can restore it. OnMouseDown runs as a coroutine that updates the position once per frame until
 * the button is released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DragTransform : MonoBehaviour {
	public DragTransform () {
		this.mouseOverColor = Color.blue;
	}

	public virtual void Start () {
		this.originalColor = this.renderer.sharedMaterial.color;
	}

	public virtual void OnMouseEnter () {
		this.renderer.material.color = this.mouseOverColor;
	}

	public virtual void OnMouseExit () {
		this.renderer.material.color = this.originalColor;
	}

	public virtual IEnumerator OnMouseDown () {
		var screenSpace = Camera.main.WorldToScreenPoint(transform.position);
		// The offset keeps the grabbed point under the cursor, so the object does not jump its
		// centre to the mouse when dragging starts.
		var offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		while (Input.GetMouseButton(0)){
			var curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			var curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			transform.position = curPosition;
			yield return null;
		}
	}
	public virtual void Main () {
	}

	public Color mouseOverColor;
	Color originalColor;
}
