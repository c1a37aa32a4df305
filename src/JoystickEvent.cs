/*
 * Static level count and truck-drive flag, shared without an instance.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour {

	public static int levelCount;
	public static bool isTruckDrive;
}
