/*
 * Pages through six credit panels. NextTeam and PrevTeam keep iTeam within 1 to 6 and show or hide
 * the izquierda and derecha arrows at the ends. UpdateCredits then activates only the panel for
 * the current iTeam. The credits_next and credits_prev buttons call these methods.
 */
using UnityEngine;

[System.Serializable]
public class credits_control_script : MonoBehaviour {

	private int iTeam = 1;
	public GameObject wTeam1;
	public GameObject wTeam2;
	public GameObject wTeam3;
	public GameObject wTeam4;
	public GameObject wTeam5;
	public GameObject wTeam6;
	public GameObject izquierda;
	public GameObject derecha;

	// Use this for initialization
	public virtual void Start () {
		// iTeam starts at 1, so the backward arrow begins hidden.
		izquierda.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void UpdateCredits() {
		
		if(iTeam == 1) { wTeam1.SetActive(true); wTeam2.SetActive(false); wTeam3.SetActive(false); wTeam4.SetActive(false); wTeam5.SetActive(false); wTeam6.SetActive(false); }
		if(iTeam == 2) { wTeam1.SetActive(false); wTeam2.SetActive(true); wTeam3.SetActive(false); wTeam4.SetActive(false); wTeam5.SetActive(false); wTeam6.SetActive(false); }
		if(iTeam == 3) { wTeam1.SetActive(false); wTeam2.SetActive(false); wTeam3.SetActive(true); wTeam4.SetActive(false); wTeam5.SetActive(false); wTeam6.SetActive(false); }
		if(iTeam == 4) { wTeam1.SetActive(false); wTeam2.SetActive(false); wTeam3.SetActive(false); wTeam4.SetActive(true); wTeam5.SetActive(false); wTeam6.SetActive(false); }
		if(iTeam == 5) { wTeam1.SetActive(false); wTeam2.SetActive(false); wTeam3.SetActive(false); wTeam4.SetActive(false); wTeam5.SetActive(true); wTeam6.SetActive(false); }
		if(iTeam == 6) { wTeam1.SetActive(false); wTeam2.SetActive(false); wTeam3.SetActive(false); wTeam4.SetActive(false); wTeam5.SetActive(false); wTeam6.SetActive(true); }			
	
	}
	
	/// <summary>
	/// Clamps after the increment: at 6, iTeam becomes 7 and is set back to 6, so derecha stays
	/// hidden and panel 6 is shown again.
	/// </summary>
	public virtual void NextTeam() {
	
		iTeam++;
		if(iTeam > 1) izquierda.SetActive(true);
		if(iTeam > 6) iTeam=6;		
		if(iTeam == 6) derecha.SetActive(false);
		UpdateCredits();
	}
	
	public virtual void PrevTeam() {
	
		iTeam--;
		// The clamp at 1 mirrors NextTeam, and any position below 6 shows derecha again.
		if(iTeam < 1) iTeam=1;		
		if(iTeam == 1) izquierda.SetActive(false);
		if(iTeam < 6) derecha.SetActive(true);
		UpdateCredits();		
	}
	
}
