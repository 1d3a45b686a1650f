/*
 * Keeps the chosen ship in CurrentShip and mirrors it into PlayerPrefs. Start restores it,
 * IncreaseShip and DecreaseShip step it, and ChangeShip saves it and puts the matching texture on
 * PlayerCube. UpdateShip instead turns PlayerCube to an angle for each ship.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Ship picker; CurrentShip ranges 1 to 3 and is read from and stored under PlayerPrefs key PlayerShip.
/// </summary>
[Serializable]
public class PlayerShipSelect : MonoBehaviour
{
    public GameObject PlayerCube;
    public int CurrentShip = 0;
    public Texture Ship1;
    public Texture Ship2;
    public Texture Ship3;

    // Use this for initialization
    public virtual void Start()
    {
        // GetInt returns 0 for a missing key, so a first run starts on ship 1.
        CurrentShip = PlayerPrefs.GetInt("PlayerShip");
        if (CurrentShip == 0)
        {
            CurrentShip = 1;
        }

        ChangeShip();
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    /// <summary>
    /// There is no range check here; NextPlayerCode only calls this while CurrentShip is below 3.
    /// </summary>
    public virtual void IncreaseShip()
    {
        CurrentShip++;
        ChangeShip();
    }

    public virtual void DecreaseShip()
    {
        CurrentShip--;
        ChangeShip();
    }

    public virtual void UpdateShip()
    {
        if (CurrentShip == 1)
        {
            // Ships 1, 2 and 3 map to 90, 180 and 270 degrees about the z axis.
            PlayerCube.transform.rotation =
            	    Quaternion.Euler(0, 0, 90);

        }

        if (CurrentShip == 2)
        {
            PlayerCube.transform.rotation =
            	    Quaternion.Euler(0, 0, 180);

        }

        if (CurrentShip == 3)
        {
            PlayerCube.transform.rotation =
            	    Quaternion.Euler(0, 0, 270);

        }
    }

    public virtual void ChangeShip()
    {
        // The value is stored before the texture checks, so a value outside 1 to 3 is saved but
        // leaves the texture unchanged.
        PlayerPrefs.SetInt("PlayerShip", CurrentShip);
        if (CurrentShip == 1)
        {
            PlayerCube.renderer.material.mainTexture = Ship1;
        }

        if (CurrentShip == 2)
        {
            PlayerCube.renderer.material.mainTexture = Ship2;
        }

        if (CurrentShip == 3)
        {
            PlayerCube.renderer.material.mainTexture = Ship3;
        }
    }

    public virtual void Main()
    {
    }
}
