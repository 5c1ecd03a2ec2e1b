/*
 * Holds one static flag, isReverseGear, which the level rewards are expected to clear.
 */
using UnityEngine;

public class ReverseGearSR : MonoBehaviour {
	public static bool isReverseGear;
}
