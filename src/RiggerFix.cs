using UnityEngine;

/// <summary>
/// Pins this object to its parent's origin after animation each frame.
/// </summary>
public class RiggerFix : MonoBehaviour
{
	void LateUpdate()
	{
		transform.localPosition = new Vector3(0,0,0);	
		// This quaternion has all four components set to zero, which is not Quaternion.identity
		// (0,0,0,1).
		transform.localRotation = new Quaternion(0,0,0,0);
	}
}
