/*
 * Pedal state: a pressing flag and an input value, both reset by the rewards.
 */
using UnityEngine;

public class RCCUIController : MonoBehaviour {
	public bool pressing;
	public float input;
}
