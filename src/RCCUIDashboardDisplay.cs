using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RCC UI Dashboard Display.
/// </summary>
[RequireComponent(typeof(RCCDashboardInputs))]
public class RCCUIDashboardDisplay : MonoBehaviour {

	RCCDashboardInputs inputs;		// Inputs from RCC.

	public Text RPMLabel;			// RPM Label.
	public Text KMHLabel;			// KMH Label.
	public Text GearLabel;			// Gear Label.

	// Use this for initialization
	void Start () {

		// Getting Inputs.
		inputs = GetComponent<RCCDashboardInputs>();

	}
	
	// Update is called once per frame
	void Update () {

		// Setting labels.
		RPMLabel.text = inputs.RPM.ToString("0");
		// Format "0" rounds to whole numbers, so 87.6 shows as 88.
		KMHLabel.text = inputs.KMH.ToString("0");
		// Gear is zero-based, so 0 shows as 1; any negative value shows R.
		GearLabel.text = (inputs.Gear >= 0) ? (inputs.Gear + 1).ToString("0") : "R";

	}



}
