/*
 * Drives the scripts through hand-run frames built like the host's loop and checks what they print
 * and draw, with console output caught in a writer owned by each test instance. Each test builds a
 * player at the origin facing +z and places named small spheres along +z to be reached or missed.
 * Frame clears the captured output and the GUI list first, so an assertion sees only the last
 * frame, and any input a test sets before calling Frame reaches that frame. Dispose empties the
 * scene and puts the shared statics and stub globals back for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share static flags, so these tests run one at a time (one class) and each puts back what it changed.
public class GameTests : IDisposable
{
	/// <summary>
	/// Takes all console output, so sounds, animations, level loads and destroys can be asserted as
	/// text.
	/// </summary>
	readonly StringWriter heard = new StringWriter();
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public GameTests()
	{
		Console.SetOut(heard);
	}

	public void Dispose()
	{
		// Each object is named once per component, but only the first Destroy finds it in the
		// scene, so every object holding a component leaves exactly once.
		foreach (var component in Object.FindObjectsOfType<Component>()) Object.Destroy(component.gameObject);
		UseButton.UnlockedToLower = UseButton.UnlockedToTools = UseButton.UnlockedToStorage = UseButton.UnlockedToCellar = false;
		UseButton.DestroySafe = UseButton.GeneratorOn = UseButton.AlreadyPlayedTools = UseButton.AlreadyPlayedStorage = false;
		UseButton.PlayUnlocked = DisplayNote.NoteToDisplay = DisplayNote.FadeOut = PlayerSwitchLevels.GoToLevel = FlashlightOnOffScript.OnOff = 0;
		DisplayNote.alphaFadeValue = MouseLookScript.lookSensitivity = 0;
		EnterText.DisplayInput = CheckAndCreatePlayer.doesexist = Screen.lockCursor = false;
		DisplayEscMenu.ShowEscMenu = Application.isPlaying = true;
		AudioListener.volume = 1;
		// Back to the stub's default 0.02 s, which ScreenFade and EscapeMenu change.
		Time.deltaTime = 0.02f;
		Application.levelBuilder = null;
	}

	string Heard => heard.ToString();

	// The player as the game's prefab has it (the menu aside), at the origin, facing +z.
	static GameObject Player()
	{
		var player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		player.AddComponent<Light>();
		foreach (MonoBehaviour script in new MonoBehaviour[] { player.AddComponent<UseButton>(), player.AddComponent<MouseLookScript>(), player.AddComponent<PlayerSwitchLevels>(), player.AddComponent<FlashlightOnOffScript>(), player.AddComponent<DisplayNote>(), player.AddComponent<EnterText>() })
			foreach (var field in script.GetType().GetFields().Where(field => field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Texture2D)))
			{
				var placeholder = (Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(script, placeholder);
			}
		player.GetComponent<DisplayNote>().notes = Enumerable.Range(1, 15).Select(n => new Texture2D { name = "note" + n }).ToArray();
		return player;
	}

	/// <summary>
	/// Placed straight ahead of the player as a 0.1-radius sphere; tests use 1.5 for in reach and
	/// 2.5 for out of it.
	/// </summary>
	static GameObject Thing(string name, float ahead)
	{
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(0, 0, ahead);
		thing.AddComponent<Collider>().radius = 0.1f;
		thing.AddComponent<Animation>();
		return thing;
	}

	// One frame as the engine runs it: Start on the scripts new to the scene, then Update and OnGUI on all.
	void Frame(params string[] buttons)
	{
		heard.GetStringBuilder().Clear();
		GUI.drawn.Clear();
		// Adds to buttons the test set beforehand; click, axes and inputString set before calling
		// likewise reach this frame and are cleared only at its end.
		Input.buttonsDown.UnionWith(buttons);
		MonoBehaviour[] fresh;
		while ((fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(started.Add).ToArray()).Length > 0)
			Call(fresh, "Start");
		Call(Object.FindObjectsOfType<MonoBehaviour>(), "Update");
		Call(Object.FindObjectsOfType<MonoBehaviour>(), "OnGUI");
		Input.buttonsDown.Clear();
		Input.axes.Clear();
		Input.click = null;
		Input.inputString = "";
	}

	static void Call(MonoBehaviour[] scripts, string method)
	{
		foreach (var script in scripts)
			script.GetType().GetMethod(method)?.Invoke(script, null);
	}

	/// <summary>
	/// The first frame's PlayerSwitchLevels.Update loads the level and runs build, but the Start
	/// pass for that frame is already over, so the second frame starts what build made.
	/// </summary>
	void LoadLevel(Action build)
	{
		Application.levelBuilder = level => build();
		PlayerSwitchLevels.GoToLevel = 1;
		Frame();
		Frame();
	}

	[Fact]
	public void SpawnsThePlayerOnce()
	{
		var prefab = Player();
		// Clears the freshly built prefab from the scene, as the host's first load does, so only
		// the spawned copy runs.
		Application.LoadLevel(0);
		var spawner = new GameObject("Room").AddComponent<CheckAndCreatePlayer>();
		spawner.prefab = prefab;
		// Called by hand, so the Frame below runs this Start again; the final Single shows that
		// call and the next level's spawner still leave one player.
		spawner.Start();
		var player = spawner.playermake;
		Assert.NotSame(prefab, player);
		Assert.Equal(new Vector3(26, -470, 1465), player.transform.position);
		// The spawned player faces +x: forward turned comes to x ≈ 1, checked to three places.
		Assert.Equal(1, player.transform.TransformDirection(Vector3.forward).x, 3);
		Assert.Equal(1, DisplayNote.alphaFadeValue);
		Frame();
		LoadLevel(() => new GameObject("Room").AddComponent<CheckAndCreatePlayer>().prefab = prefab);
		Assert.Same(player, Object.FindObjectsOfType<UseButton>().Single().gameObject);
	}

	[Fact]
	public void EscapeMenu()
	{
		Player().AddComponent<DisplayEscMenu>().tex = new Texture2D { name = "tex" };
		Frame();
		Assert.False(Screen.lockCursor);
		// The menu shows before any key: cursor free and the sensitivity slider at 50.
		Assert.Contains("slider (612, 30, 284, 50) 50", GUI.drawn);
		Frame("Display Menu");
		Assert.True(Screen.lockCursor);
		Assert.Equal(50, MouseLookScript.lookSensitivity);
		Assert.DoesNotContain(GUI.drawn, item => item.StartsWith("slider"));
		Frame("Display Menu");
		Assert.False(Screen.lockCursor);
		Input.click = new Vector3(683, 250, 0);
		Frame();
		// x 754 is halfway across that slider: (754 − 612) / 284 = 0.5.
		Input.click = new Vector3(754, 50, 0);
		Frame();
		Assert.Equal(0.25f, AudioListener.volume, 3);
		Frame();
		Assert.Equal(25.5f, MouseLookScript.lookSensitivity, 3);
		DisplayNote.FadeOut = 1;
		Time.deltaTime = 1;
		Frame();
		Assert.Equal(0.1f, AudioListener.volume, 3);
	}

	[Fact]
	public void ReadingNotes()
	{
		Player();
		var note = Thing("Note3", 1.5f);
		// The note is 1.5 ahead, within reach, so Use opens note 3 and its sound plays.
		Frame("Use");
		Assert.Equal(3, DisplayNote.NoteToDisplay);
		Assert.Contains("texture note3 (0, 0, 1024, 768)", GUI.drawn);
		Assert.Contains("sound ReadNoteSound 1", Heard);
		Frame("Vertical");
		Assert.Equal(0, DisplayNote.NoteToDisplay);
		// Use with a note open closes it and reaches nothing ahead.
		Frame("Use");
		Frame("Use");
		Assert.Equal(0, DisplayNote.NoteToDisplay);
		Assert.Empty(Heard);
		note.name = "Note15";
		Frame("Use");
		Frame("Horizontal");
		Assert.Equal(15, DisplayNote.NoteToDisplay);
		Frame("Use");
		Assert.Equal(15, DisplayNote.NoteToDisplay);
		DisplayNote.NoteToDisplay = 0;
		// 2.5 ahead is past reach, so Use opens nothing and no sound plays.
		note.transform.position = new Vector3(0, 0, 2.5f);
		Frame("Use");
		Assert.Equal(0, DisplayNote.NoteToDisplay);
		Assert.Empty(Heard);
	}

	[Fact]
	public void DoorsAndHatchesBetweenLevels()
	{
		var player = Player();
		var door = Thing("DoorToLower", 1.5f);
		// Runs the player's Start, whose DontDestroyOnLoad keeps it through the loads below.
		Frame();
		foreach (var name in new[] { "DoorToLower", "HatchToL3" })
		{
			door.name = name;
			Frame("Use");
			Assert.Equal("sound ClosedDoorSound 1", Heard.Trim());
		}
		Object.Destroy(door);
		UseButton.UnlockedToLower = UseButton.UnlockedToCellar = true;
		foreach (var (name, sound, level) in new[] { ("DoorToLower", "OpenDoorSound", 2), ("DoorToL1", "OpenDoorSound", 1), ("HatchToL3", "HatchOpen", 3), ("HatchToL2", "HatchOpen", 4) })
		{
			DisplayNote.alphaFadeValue = 0;
			// No Destroy is needed here: each load clears the previous door, which was not kept.
			Thing(name, 1.5f);
			Frame("Use");
			Assert.Contains($"sound {sound} 1", Heard);
			Assert.Contains($"level {level}", Heard);
			// One frame of fade-in after a full fade: 1 − 0.5 × 0.02 = 0.99.
			Assert.Equal(0.99f, DisplayNote.alphaFadeValue, 3);
			Assert.Same(player, GameObject.Find("Player"));
		}
		Frame();
		Assert.Empty(Heard);
	}

	[Fact]
	public void KeyboardTakesTextOnceTheGeneratorRuns()
	{
		Player();
		var thing = Thing("keyboard", 1.5f);
		Frame("Use");
		Assert.False(EnterText.DisplayInput);
		Assert.DoesNotContain("sound", Heard);
		thing.name = "GeneratorButton";
		Frame("Use");
		thing.name = "keyboard";
		Frame("Use");
		Input.inputString = "1234";
		Frame();
		// The box is centred: 1024 / 2 − 100 = 412 and 768 / 2 − 10 = 374; the typed 1234 is
		// appended to the empty text.
		Assert.Contains("textfield (412, 374, 200, 20) 1234", GUI.drawn);
	}

	[Fact]
	public void SafeAndGeneratorButtonsWorkOnce()
	{
		Player();
		new GameObject("Room").AddComponent<DestroySafeScript>();
		new GameObject("SafeDoor").AddComponent<Animation>();
		var button = Thing("SafeButton", 1.5f);
		Frame();
		foreach (var (name, animation, sound) in new[] { ("SafeButton", "ButtonPressAnimate", "ButtonPress"), ("GeneratorButton", "ButtonPressAnimate2", "GenStart") })
		{
			button.name = name;
			Frame("Use");
			Assert.Contains($"animation {name} {animation}", Heard);
			Assert.Contains($"sound {sound} 1", Heard);
			Frame("Use");
			Assert.Empty(Heard);
		}
		Assert.True(UseButton.DestroySafe && UseButton.GeneratorOn);
		Assert.Null(GameObject.Find("SafeDoor"));
		LoadLevel(() =>
		{
			new GameObject("Room").AddComponent<DestroySafeScript>();
			new GameObject("SafeDoor").AddComponent<Animation>();
		});
		// DestroySafe outlives the load, so the rebuilt SafeDoor is removed as well.
		Assert.Null(GameObject.Find("SafeDoor"));
	}

	[Fact]
	public void ToolsAndStorageDoorsOpenOnce()
	{
		Player();
		var door = Thing("DoorToTools", 1.5f);
		new GameObject("DoorToToolsPivot").AddComponent<Animation>();
		new GameObject("DoorToStoragePivot").AddComponent<Animation>();
		Frame();
		foreach (var (name, unlock, animation) in new (string, Action, string)[] { ("DoorToTools", () => UseButton.UnlockedToTools = true, "DoorAnimation"), ("DoorToStorage", () => UseButton.UnlockedToStorage = true, "DoorAnimation2") })
		{
			door.name = name;
			Frame("Use");
			Assert.Equal("sound ClosedDoorSound 1", Heard.Trim());
			unlock();
			Frame("Use");
			// The animation plays on the door's pivot object, named after the door with Pivot
			// added.
			Assert.Contains($"animation {name}Pivot {animation}", Heard);
			Assert.Contains("sound OpenDoorSound 1", Heard);
			Frame("Use");
			Assert.Empty(Heard);
		}
	}

	[Fact]
	public void ExitDoorQuits()
	{
		Player();
		Thing("ExitDoor", 1.5f);
		Frame("Use");
		Assert.Contains("quit", Heard);
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void TakingTheFlashlight()
	{
		var light = Player().GetComponent<Light>();
		Thing("flashlightobject", 1.5f);
		Frame();
		Assert.False(light.enabled);
		Frame("Use");
		Assert.Contains("destroyed flashlightobject", Heard);
		Assert.Contains("sound FlashlightOn 1", Heard);
		Assert.True(light.enabled);
		LoadLevel(() =>
		{
			new GameObject("Room").AddComponent<DestroyFlashlightScript>();
			Thing("flashlightobject", 5);
		});
		Assert.Null(GameObject.Find("flashlightobject"));
	}

	[Fact]
	public void UnlockSoundPlaysOnce()
	{
		Player();
		Frame();
		UseButton.PlayUnlocked = 1;
		Frame();
		Assert.Equal("sound UnlockDoorSound 1", Heard.Trim());
		Frame();
		Assert.Empty(Heard);
	}

	[Fact]
	public void CrosshairShowsWhatUseDoes()
	{
		Player();
		var thing = Thing("Note7", 1.5f);
		foreach (var (name, icons) in new[] { ("Note7", "usetex readtex"), ("keyboard", "usetex readtex"), ("SafeButton", "usetex readtex"), ("DoorToStorage", "usetex readtex"), ("ExitDoor", "exittex"), ("Wall", "usetex") })
		{
			thing.name = name;
			Frame();
			Assert.Equal(icons, Icons());
		}
		UseButton.DestroySafe = UseButton.AlreadyPlayedStorage = true;
		foreach (var name in new[] { "SafeButton", "DoorToStorage" })
		{
			thing.name = name;
			Frame();
			Assert.Equal("usetex", Icons());
		}
		DisplayNote.NoteToDisplay = 1;
		Frame();
		Assert.Equal("note1", Icons());
		DisplayNote.NoteToDisplay = 0;
		thing.transform.position = new Vector3(0, 0, 2.5f);
		Frame();
		Assert.Equal("", Icons());
	}

	/// <summary>
	/// Takes each drawn line's second word, which is the texture name for a line such as "texture
	/// usetex (…)".
	/// </summary>
	static string Icons() => string.Join(" ", GUI.drawn.Select(item => item.Split(' ')[1]));

	[Fact]
	public void MouseTurnsTheViewRight()
	{
		Player();
		// π/15 is 12 degrees: the note lies 12 degrees to the right at 1.5, outside the 3.8
		// degrees its radius covers from straight ahead.
		Thing("Note2", 0).transform.position = new Vector3(1.5f * MathF.Sin(MathF.PI / 15), 0, 1.5f * MathF.Cos(MathF.PI / 15));
		MouseLookScript.lookSensitivity = 50;
		Frame("Use");
		Assert.Equal(0, DisplayNote.NoteToDisplay);
		// Mouse X 12 × lookSensitivity 50 × deltaTime 0.02 turns exactly 12 degrees, bringing the
		// note straight ahead.
		Input.axes["Mouse X"] = 12;
		Frame();
		Frame("Use");
		Assert.Equal(2, DisplayNote.NoteToDisplay);
	}

	[Fact]
	public void ScreenFade()
	{
		Player();
		DisplayNote.alphaFadeValue = 1;
		Time.deltaTime = 1;
		Frame();
		// 1 − 0.5 × 1 leaves 0.5, drawn as alpha 0.50.
		Assert.Contains("texture fadetex (0, 0, 1024, 768) alpha 0.50", GUI.drawn);
		Frame();
		Assert.Equal(0, DisplayNote.alphaFadeValue);
		// At 0 nothing is drawn: no note is open and the fade is gone.
		Assert.Empty(GUI.drawn);
		DisplayNote.FadeOut = 1;
		Frame();
		// FadeOut raises the value by 0.15 per second: 0 + 0.15 × 1.
		Assert.Equal(0.15f, DisplayNote.alphaFadeValue, 3);
	}
}
