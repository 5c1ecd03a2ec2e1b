/*
 * Holds one static flag, isCameramoving, which the reward tests expect to be cleared.
 */
using UnityEngine;

public class RCCCameraOrbit : MonoBehaviour {
	public static bool isCameramoving;
}
