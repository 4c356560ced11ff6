/*
 * Spawns the player prefab once at a fixed position and turns it 90 degrees about the vertical
 * axis; a static flag shared by every instance stops repeat spawns.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class CheckAndCreatePlayer : MonoBehaviour
{
	public GameObject prefab;
	[NonSerialized]
	public static bool doesexist;
	public GameObject playermake;
	
	public virtual void Start()
	{
		// Static fields outlive scene loads, so instances in later scenes skip spawning.
		if (!doesexist)
		{
			playermake = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(26, -470, 1465), Quaternion.identity);
			playermake.transform.rotation = Quaternion.Euler(0, 90, 0);
			doesexist = true;
			DisplayNote.alphaFadeValue = 1;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnLevelWasLoaded(int level)
	{
	}
}
