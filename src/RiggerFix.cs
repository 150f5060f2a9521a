using UnityEngine;

/// <summary>
/// Pins this object to its parent's origin after animation each frame.
/// </summary>
public class RiggerFix : MonoBehaviour
{
	void LateUpdate()
	{
		transform.localPosition = new Vector3(0,0,0);	
		transform.localRotation = Quaternion.identity;
	}
}
