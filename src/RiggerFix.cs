/*
 * Pins this object to its parent's origin and rotation after every animation update.
 */
using UnityEngine;

public class RiggerFix : MonoBehaviour
{
	void LateUpdate()
	{
		transform.localPosition = Vector3.zero;	
		transform.localRotation = Quaternion.identity;
	}
}
