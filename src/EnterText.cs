/*
 * While DisplayInput is set, draws a centred text box each frame that edits and stores text.
 */
using System;
using UnityEngine;

[Serializable]
public class EnterText : MonoBehaviour
{
	[NonSerialized]
	public static bool DisplayInput;
	public string text = "";
	
	public virtual void OnGUI()
	{
		if (DisplayInput) text = GUI.TextField(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 10, 200, 20), text);
	}
}
