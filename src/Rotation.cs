/*
 * Holds one static steering flag, stopsteer, shared without an instance.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

	public static bool stopsteer;
}
