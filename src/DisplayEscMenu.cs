/*
 * Draws a full-screen menu with sensitivity and volume sliders, toggled by the Display Menu button
 * and shown at start. Update copies the slider values to the global listener volume and the look
 * sensitivity each frame, so a value changed in OnGUI takes effect on the next Update. The cursor
 * is unlocked while the menu is open.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class DisplayEscMenu : MonoBehaviour
{
	[NonSerialized]
	public static bool ShowEscMenu = true;
	public Texture2D tex;
	public float vol;
	public float mouse;
	
	public DisplayEscMenu()
	{
		vol = 0.5f;
		mouse = 500;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// While the fade-out flag is 1, volume falls by 0.15 per second, so from 0.5 it takes
		// about 3.3 seconds to reach zero.
		if (DisplayNote.FadeOut == 1) vol -= 0.15f * Time.deltaTime;
		if (Input.GetButtonDown("Display Menu")) if (!ShowEscMenu) ShowEscMenu = true; else ShowEscMenu = false;
		if (ShowEscMenu) Screen.lockCursor = false; else Screen.lockCursor = true;
		AudioListener.volume = vol;
		MouseLookScript.lookSensitivity = mouse;
	}
	
	public virtual void OnGUI()
	{
		if (ShowEscMenu)
		{
			GUI.depth = 0;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
			// Controls start 100 pixels right of the screen center; at width 1280 the labels span
			// x 740 to 1270 and the sliders 740 to 1120.
			GUI.Label(Rect.MinMaxRect((Screen.width - Screen.width / 2 + 100), 0, (Screen.width - 10), Screen.height), "<color=white><size=20>Mouse Sensitivity</size></color>");
			mouse = GUI.HorizontalSlider(Rect.MinMaxRect((Screen.width - Screen.width / 2 + 100), 30, (Screen.width - Screen.width / 8), 80), mouse, 1, 50);
			GUI.Label(Rect.MinMaxRect((Screen.width - Screen.width / 2 + 100), 200, (Screen.width - 10), Screen.height), "<color=white><size=20>Game Volume</size></color>");
			vol = GUI.HorizontalSlider(Rect.MinMaxRect((Screen.width - Screen.width / 2 + 100), 230, (Screen.width - Screen.width / 8), 310), vol, 0, 1);
			GUI.Label(Rect.MinMaxRect(10, 0, (Screen.width / 2), Screen.height), "<color=white><size=20>FINGERBONES\nA psychological horror game by Jonah Pell\n\nFingerbones is intended to be completed in a single sitting, and there is no save function. It is suggested that you set aside an hour or two to complete it.\n\nTo exit, visit the door you started at.\n\nUse W,A,D,S to move and the left mouse button to interact with the environment.\n\nPress escape to toggle this screen.</size></color>");
		}
	}
}
