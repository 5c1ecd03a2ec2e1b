/*
 * Car script with two pedal controllers and a steeringWheelControl flag, which the rewards set.
 */
using UnityEngine;

public class RCCCarController : MonoBehaviour {
	public RCCUIController gasPedalUI;
	public RCCUIController brakePedalUI;
	public bool steeringWheelControl;
}
