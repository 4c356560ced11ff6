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
		bool localtrue = true;
		// This is polled every frame, so the safe door goes once DestroySafe becomes true.
		if (UseButton.DestroySafe == localtrue) UnityEngine.Object.Destroy(GameObject.Find("SafeDoor"));
	}
}
