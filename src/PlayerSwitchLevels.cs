using System;
using UnityEngine;

[Serializable]
public class PlayerSwitchLevels : MonoBehaviour
{
	[NonSerialized]
	public static int GoToLevel;
	
	public virtual void Start()
	{
		// The player is spawned only once, so it goes along to every level loaded after.
		DontDestroyOnLoad(gameObject);
	}
	
	public virtual void Update()
	{
		if (GoToLevel != 0)
		{
			Application.LoadLevel(GoToLevel);
			GoToLevel = 0;
		}
	}
}
