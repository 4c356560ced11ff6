/*
 * Every frame, destroys the object named SafeDoor while the shared DestroySafe flag is set.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class DestroySafeScript : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (UseButton.DestroySafe) UnityEngine.Object.Destroy(GameObject.Find("SafeDoor"));
	}
}
