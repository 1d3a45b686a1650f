using UnityEngine;

/// <summary>
/// Shows the picture of the power in use: 1, enemies can't shoot; 2, enemies frozen.
/// </summary>
[System.Serializable]
public class MensajePowerScript : MonoBehaviour {
	public Texture[] PowerImages;

	public virtual void CambioImagen (int power) {
		GetComponent<GUITexture>().texture = PowerImages[power - 1];
	}
}
