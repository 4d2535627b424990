using UnityEngine;

/// <summary>
/// RCC Dashboard Inputs.
/// User to communicate RCC-Car with UI related with speedometer.
/// </summary>
public class RCCDashboardInputs : MonoBehaviour {

	public float RPM;
	public float KMH;
	/// <summary>
	/// Gear is zero-based; a negative value means reverse, shown as R.
	/// </summary>
	public float Gear;

}
