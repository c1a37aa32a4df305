/*
 * Pushes center_of_mass onto the Rigidbody every frame, so runtime edits apply.
 */
using UnityEngine;

public class CenterofMass : MonoBehaviour {
	
	public Vector3 center_of_mass;
	Rigidbody myRig;
void Start()
{
	myRig = gameObject.rigidbody;
}

void Update()
{
	myRig.centerOfMass = center_of_mass;
}

}
