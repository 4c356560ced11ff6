using System;
using UnityEngine;

[Serializable]
public class DisplayNote : MonoBehaviour
{
	[NonSerialized]
	public static int NoteToDisplay;
	[NonSerialized]
	public static float alphaFadeValue;
	[NonSerialized]
	public static int FadeOut;
	public Texture2D[] notes;
	public Texture2D fadetex;
	
	public virtual void Update()
	{
		// The fade-in after a spawn or a door takes two seconds; FadeOut darkens the screen instead, in step
		// with the volume fade in DisplayEscMenu.
		if (FadeOut == 1) alphaFadeValue = Math.Min(1, alphaFadeValue + 0.15f * Time.deltaTime);
		else alphaFadeValue = Math.Max(0, alphaFadeValue - 0.5f * Time.deltaTime);
	}
	
	public virtual void OnGUI()
	{
		if (NoteToDisplay != 0) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), notes[NoteToDisplay - 1]);
		if (alphaFadeValue > 0)
		{
			GUI.color = new Color(0, 0, 0, alphaFadeValue);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadetex);
			GUI.color = new Color(1, 1, 1, 1);
		}
	}
}
