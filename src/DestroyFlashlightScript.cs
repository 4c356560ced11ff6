/*
 * Every frame, destroys the object named flashlightobject while the shared flashlight state equals
 * 1.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class DestroyFlashlightScript : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (FlashlightOnOffScript.OnOff == 1) UnityEngine.Object.Destroy(GameObject.Find("flashlightobject"));
	}
}
