/*
 * Shows one player ship and hides the others when the scene starts, according to the PlayerShip
 * value in PlayerPrefs. Ship 1 is switched through the renderers of PlayerShip1 and
 * PlayerShip1Fire only. Ships 2 and 3 are switched through every renderer under PlayerShip2 and
 * PlayerShip3, including the objects' own renderers. Start calls LoadPlayerPrefs once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadPlayerPref : MonoBehaviour
{
    public GameObject PlayerShip1;
    public GameObject PlayerShip1Fire;
    public GameObject PlayerShip2a;
    public GameObject PlayerShip2b;
    public GameObject PlayerShip2c;
    public GameObject PlayerShip2d;
    public GameObject PlayerShip2e;
    public GameObject PlayerShip2f;
    public GameObject PlayerShip2g;
    public GameObject PlayerShip2h;
    public GameObject PlayerShip2i;
    public GameObject PlayerShip2j;
    public GameObject PlayerShip2Fire1;
    public GameObject PlayerShip2Fire2;
    public GameObject PlayerShip3;
    public GameObject PlayerShip2;

    // Use this for initialization
    public virtual void Start()
    {
        LoadPlayerPrefs();
    }


    // Update is called once per frame
    public virtual void Update()
    {
    }

    /// <summary>
    /// The value is read again on each call, so calling this again after PlayerShip changes updates
    /// which ship is visible.
    /// </summary>
    public virtual void LoadPlayerPrefs()
    {
        // Values 1, 2 and 3 pick a ship. Each branch sets all three ships, so exactly one is left
        // visible.
        if (PlayerPrefs.GetInt("PlayerShip") == 1)
        {
            PlayerShip1.renderer.enabled = true;
            PlayerShip1Fire.renderer.enabled = true;

            //Componentes de la Nave3
            Renderer[] rendererArray1 = PlayerShip3.GetComponentsInChildren<Renderer>();
            // GetComponentsInChildren without arguments skips inactive children, so renderers
            // under disabled objects keep their current state.
            foreach (Renderer Renderers1 in rendererArray1)
            {
                Renderers1.enabled = false;
            }

            //Componentes de la nave 2
            Renderer[] rendererArray = PlayerShip2.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers in rendererArray)
            {
                Renderers.enabled = false;
            }
        }

        else if (PlayerPrefs.GetInt("PlayerShip") == 2)
        {
            // For ship 2, ship 1's two renderers and all of ship 3 are hidden, and all of ship 2
            // is shown.
            PlayerShip1.renderer.enabled = false;
            PlayerShip1Fire.renderer.enabled = false;

            //Componentes de la Nave3
            Renderer[] rendererArray3 = PlayerShip3.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers3 in rendererArray3)
            {
                Renderers3.enabled = false;
            }

            //Componentes de la nave 2
            Renderer[] rendererArray2 = PlayerShip2.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers2 in rendererArray2)
            {
                Renderers2.enabled = true;
            }
        }

        else if (PlayerPrefs.GetInt("PlayerShip") == 3)
        {
            PlayerShip1.renderer.enabled = false;
            PlayerShip1Fire.renderer.enabled = false;

            //Componentes de la Nave3
            Renderer[] rendererArray3 = PlayerShip3.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers3 in rendererArray3)
            {
                Renderers3.enabled = true;
            }

            //Componentes de la nave 2
            Renderer[] rendererArray2 = PlayerShip2.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers2 in rendererArray2)
            {
                Renderers2.enabled = false;
            }
        }

        else
        {
            // Any other value, including the 0 returned for a missing key, shows ship 1, the same
            // as a value of 1.
            PlayerShip1.renderer.enabled = true;
            PlayerShip1Fire.renderer.enabled = true;

            //Componentes de la Nave3
            Renderer[] rendererArray3 = PlayerShip3.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers3 in rendererArray3)
            {
                Renderers3.enabled = false;
            }

            //Componentes de la nave 2
            Renderer[] rendererArray2 = PlayerShip2.GetComponentsInChildren<Renderer>();
            foreach (Renderer Renderers2 in rendererArray2)
            {
                Renderers2.enabled = false;
            }
        }
    }

    public virtual void Main()
    {
    }
}
