using UnityEngine;

/// <summary>
/// Shows the picture of the trap that the player ran into; TrapImages[0] is trap 1.
/// </summary>
[System.Serializable]
public class TrapMessage : MonoBehaviour {
	public Texture[] TrapImages;

	public virtual void CambioImagen (int trap) {
		GetComponent<GUITexture>().texture = TrapImages[trap - 1];
	}
}
