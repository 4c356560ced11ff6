/*
 * Lets the player interact with named scene objects by looking at them and pressing "Use". Each
 * frame Update casts a 2-unit ray forward from this transform and matches the hit object's name. A
 * match can open a note, change level, press a button, open a door or pick up the flashlight.
 * OnGUI repeats the same ray to draw a centre-screen prompt for whatever would be hit. Shared
 * progress lives in static flags, and results are handed off through static fields on DisplayNote,
 * PlayerSwitchLevels, EnterText and FlashlightOnOffScript.
 */
using UnityEngine;

[System.Serializable]
public class UseButton : MonoBehaviour {
	
	/// <summary>
	/// Replaced by GameObject.Find each time the tools or storage door opens, so whatever the
	/// Inspector assigns is overwritten.
	/// </summary>
	public GameObject StorageDoor;
	public GameObject ToolDoor;
	
	/// <summary>
	/// Drawn centred on screen by OnGUI as interaction prompts.
	/// </summary>
	public Texture2D readtex;
	public Texture2D usetex;
	public Texture2D locktex;
	public Texture2D exittex;
	
	/// <summary>
	/// Static, so every instance sees the same value and the value survives scene loads. This class
	/// only reads these unlock flags and never sets them.
	/// </summary>
	public static bool UnlockedToLower;
	public static bool UnlockedToTools;
	public static bool UnlockedToStorage;
	public static bool UnlockedToCellar;
	/// <summary>
	/// Set true by the first press of the safe or generator button and never reset in this class,
	/// so each button works once.
	/// </summary>
	public static bool DestroySafe;
	public static bool GeneratorOn;
	/// <summary>
	/// Set once the matching door animation has played. After that, Use on the door does nothing
	/// and OnGUI hides its prompt.
	/// </summary>
	public static bool AlreadyPlayedTools;
	public static bool AlreadyPlayedStorage;
	
	/// <summary>
	/// Acts as a one-frame trigger: when it equals 1, Update plays the unlock sound once and sets
	/// it back to 0. Any other value does nothing.
	/// </summary>
	public static int PlayUnlocked;
	
	public AudioClip ClosedDoorSound;
	public AudioClip ReadNoteSound;
	public AudioClip OpenDoorSound;
	public AudioClip FlashlightOn;
	public AudioClip UnlockDoorSound;
	public AudioClip HatchOpen;
	public AudioClip GenStart;
	public AudioClip ButtonPress;
	
	public virtual void  Start (){}
	/// <summary>
	/// Runs three steps each frame: the pending unlock sound, closing notes on movement, then
	/// handling the "Use" press.
	/// </summary>
	public virtual void  Update (){
		if (PlayUnlocked == 1)
		{
			audio.PlayOneShot(UnlockDoorSound, AudioListener.volume);
			PlayUnlocked = 0;
			
		}
		// Any movement key press closes the open note, except note 15, which stays up.
		if (Input.GetButtonDown("Vertical") || Input.GetButtonDown("Horizontal"))
		    	if(DisplayNote.NoteToDisplay != 15)
				DisplayNote.NoteToDisplay = 0;
		

		// OnGUI builds the same world-space forward ray, so the prompt shown always matches what
		// "Use" would act on.
		var fwRay=transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
		
		// The else further down binds to the inner NoteToDisplay check. Pressing Use while a note
		// is open closes it (unless it is 15) instead of casting the ray.
		if (Input.GetButtonDown("Use"))
		    if (DisplayNote.NoteToDisplay == 0)
		{		
		// Only the nearest collider within 2 units counts, and it is identified solely by its
		// GameObject name.
		if (Physics.Raycast(transform.position,fwRay, out hit, 2))
		{	
			// Each of the names "Note1" to "Note15" sets NoteToDisplay to its own number, e.g.
			// "Note7" gives 7. A name matches at most one branch.
			if (hit.collider.gameObject.name == "Note1")
			{
				DisplayNote.NoteToDisplay = 1;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note2")
			{
				DisplayNote.NoteToDisplay = 2;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note3")
			{
				DisplayNote.NoteToDisplay = 3;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note4")
			{
				DisplayNote.NoteToDisplay = 4;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note5")
			{
				DisplayNote.NoteToDisplay = 5;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note6")
			{
				DisplayNote.NoteToDisplay = 6;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note7")
			{
				DisplayNote.NoteToDisplay = 7;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note8")
			{
				DisplayNote.NoteToDisplay = 8;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note9")
			{
				DisplayNote.NoteToDisplay = 9;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note10")
			{
				DisplayNote.NoteToDisplay = 10;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note11")
			{
				DisplayNote.NoteToDisplay = 11;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note12")
			{
				DisplayNote.NoteToDisplay = 12;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note13")
			{
				DisplayNote.NoteToDisplay = 13;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note14")
			{
				DisplayNote.NoteToDisplay = 14;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			if (hit.collider.gameObject.name == "Note15")
			{
				DisplayNote.NoteToDisplay = 15;
				audio.PlayOneShot(ReadNoteSound, AudioListener.volume);
			}
			
			//DOORS AND HATCHES
			
			if (hit.collider.gameObject.name == "DoorToLower")
			{
				// Locked doors only play the closed sound. When unlocked, fade value 1 and a
				// target level number are written for other classes to act on.
				if (UnlockedToLower)
				{ 	
					audio.PlayOneShot(OpenDoorSound, AudioListener.volume);
					DisplayNote.alphaFadeValue = 1;
					PlayerSwitchLevels.GoToLevel = 2;
				}	
				else
					audio.PlayOneShot(ClosedDoorSound, AudioListener.volume);	
			}
			// This door has no unlock check and always requests level 1.
			if (hit.collider.gameObject.name == "DoorToL1")
			{
				
					audio.PlayOneShot(OpenDoorSound, AudioListener.volume);
					DisplayNote.alphaFadeValue = 1;
					PlayerSwitchLevels.GoToLevel = 1;
			}
			// Without braces the else still binds to the inner if, so the closed sound plays only
			// when the cellar is locked.
			if (hit.collider.gameObject.name == "HatchToL3")
				if (UnlockedToCellar)  
				{
					audio.PlayOneShot(HatchOpen, AudioListener.volume);
					DisplayNote.alphaFadeValue = 1;
					PlayerSwitchLevels.GoToLevel = 3;
				}
				else
					audio.PlayOneShot(ClosedDoorSound, AudioListener.volume);	
				
			// This hatch has no unlock check and requests level 4.
			if (hit.collider.gameObject.name == "HatchToL2")
			{    audio.PlayOneShot(HatchOpen, AudioListener.volume);
				DisplayNote.alphaFadeValue = 1;
				PlayerSwitchLevels.GoToLevel = 4;
			}
			//BUTTONS				
			if (hit.collider.gameObject.name == "keyboard")
			{
				// The keyboard accepts input only after the generator has been started.
				if(GeneratorOn)
					EnterText.DisplayInput = true;
				
			}
			if (hit.collider.gameObject.name == "SafeButton")
			{
				// The flag makes the press one-shot. Later Use presses neither replay the
				// animation nor sound again.
				if(DestroySafe == false)
				{
					GameObject SafeButtonLight;
			
					// Looks the object up by name again rather than using the hit collider. It
					// relies on exactly one object being named "SafeButton".
					SafeButtonLight = GameObject.Find("SafeButton");
					SafeButtonLight.animation.Play("ButtonPressAnimate");
					audio.PlayOneShot(ButtonPress, AudioListener.volume);
					DestroySafe = true;
				}
				
			}
			if (hit.collider.gameObject.name == "GeneratorButton")
			{
				// After the first press, GeneratorOn stays true. That unlocks the keyboard and
				// hides this button's prompt.
				if(GeneratorOn == false)
				{
					GameObject GenButtonLight;
			
					GenButtonLight = GameObject.Find("GeneratorButton");
					GenButtonLight.animation.Play("ButtonPressAnimate2");
					audio.PlayOneShot(GenStart, AudioListener.volume);
					GeneratorOn = true;
				}
				
			}
			if (hit.collider.gameObject.name == "DoorToTools")
			{
				// While the door is still locked, the player can retry and hear the closed sound
				// each time. Once opened, the door is never animated again.
				if (AlreadyPlayedTools == false) {
				if (UnlockedToTools)
				{
					audio.PlayOneShot(OpenDoorSound, AudioListener.volume);
					// Finds the pivot object by name and animates it; the hit collider itself is
					// not animated.
					StorageDoor = GameObject.Find("DoorToToolsPivot");
					StorageDoor.animation.Play("DoorAnimation");
					
					AlreadyPlayedTools = true;
				}	
				else
					audio.PlayOneShot(ClosedDoorSound, AudioListener.volume);	
			}
			}
			if (hit.collider.gameObject.name == "DoorToStorage")
			{
				// Uses the same one-shot pattern as the tools door, with its own flag, pivot and
				// animation.
				if (AlreadyPlayedStorage == false) {
				if (UnlockedToStorage)
				{
					audio.PlayOneShot(OpenDoorSound, AudioListener.volume);
					StorageDoor = GameObject.Find("DoorToStoragePivot");
					StorageDoor.animation.Play("DoorAnimation2");
					AlreadyPlayedStorage = true;
				}	
				else
					audio.PlayOneShot(ClosedDoorSound, AudioListener.volume);	
			}
			}
			if (hit.collider.gameObject.name == "ExitDoor")
				Application.Quit();
			
			if (hit.collider.gameObject.name == "flashlightobject")
			{
				// Removes the pickup from the scene and sets OnOff to 1, so the object can be
				// collected only once.
				Destroy(GameObject.Find("flashlightobject"));
			
				audio.PlayOneShot(FlashlightOn, AudioListener.volume);
				FlashlightOnOffScript.OnOff = 1;
			}
		}
		} 
			else
				if(DisplayNote.NoteToDisplay != 15)
					DisplayNote.NoteToDisplay = 0;
					


}
/// <summary>
/// Draws prompts only while no note is open, using the same 2-unit forward raycast as Update.
/// </summary>
public virtual void  OnGUI (){
		var fwRay=transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
		
		if (DisplayNote.NoteToDisplay == 0)		
		if (Physics.Raycast(transform.position, fwRay, out hit, 2) == true)
		{	
			// Every hit gets a 32-pixel centred icon; ExitDoor gets a 64-pixel exit icon instead.
			// On a 1920×1080 screen the small rect is (944,524)–(976,556).
			if (hit.collider.gameObject.name != "ExitDoor")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 16, Screen.height/2 - 16, Screen.width/2 + 16, Screen.height/2 + 16), usetex);
			else
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), exittex);
			
			// Interactive names draw a 64-pixel read icon on top of the generic icon, because this
			// runs after it in the same frame.
			if (hit.collider.gameObject.name == "Note1")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note2")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note3")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note4")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note5")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note6")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note7")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note8")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note9")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note10")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note11")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note12")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note13")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note14")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "Note15")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			
			// This prompt shows whether or not the generator is on, although Update only acts once
			// it is.
			if (hit.collider.gameObject.name == "keyboard")
				GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			// The prompt disappears once the button has been pressed, matching the one-shot
			// handling in Update.
			if (hit.collider.gameObject.name == "SafeButton")
			 	{if(DestroySafe == false)
			 			GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);}
			if (hit.collider.gameObject.name == "GeneratorButton")
			 	{if(GeneratorOn == false)
			 			GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);}		
			 			
			// Level doors and hatches always show the prompt, locked or not.
			if (hit.collider.gameObject.name == "DoorToLower")
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "HatchToL3")
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "DoorToL1")
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			if (hit.collider.gameObject.name == "HatchToL2")
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);
			// Door prompts are hidden after the opening animation has played.
			if (hit.collider.gameObject.name == "DoorToTools")
				{
				if (AlreadyPlayedTools == false) {
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);}}
			if (hit.collider.gameObject.name == "DoorToStorage")
				{
				if (AlreadyPlayedStorage == false) {
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), readtex);} }	
			// The flashlight draws the 64-pixel use icon rather than the read icon.
			if (hit.collider.gameObject.name == "flashlightobject")
					GUI.DrawTexture(Rect.MinMaxRect(Screen.width/2 - 32, Screen.height/2 - 32, Screen.width/2 + 32, Screen.height/2 + 32), usetex);
			
			
			}
		
			
}
public virtual void  Main (){}
}
