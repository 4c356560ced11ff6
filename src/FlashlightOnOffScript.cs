/*
 * Each frame, turns this object's light on exactly when OnOff is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashlightOnOffScript : MonoBehaviour
{
	[NonSerialized]
	public static int OnOff;
	
	public virtual void Update()
	{
		light.enabled = OnOff == 1;
	}
}
