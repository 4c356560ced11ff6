using System;
using UnityEngine;

[Serializable]
public class MouseLookScript : MonoBehaviour
{
	[NonSerialized]
	public static float lookSensitivity;
	
	public virtual void Update()
	{
		// Turning is about the world's up axis and tilting about the view's own right axis, so the view never rolls.
		float degrees = lookSensitivity * Time.deltaTime;
		transform.rotation = Quaternion.Euler(0, Input.GetAxis("Mouse X") * degrees, 0) * transform.rotation * Quaternion.Euler(-Input.GetAxis("Mouse Y") * degrees, 0, 0);
	}
}
