// The start: does the engine's part for the scripts (the scene, the frames, the input), one frame for each
// line of standard input, and prints what the player sees and hears.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// float.Parse below follows the current culture, so where decimals use a comma, input such as
// "wait 0.5" would be misread or rejected.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

// The player prefab, with placeholders named after the fields that hold them.
var prefab = new GameObject("Player");
prefab.AddComponent<AudioSource>();
prefab.AddComponent<Light>();
foreach (MonoBehaviour script in new MonoBehaviour[] { prefab.AddComponent<UseButton>(), prefab.AddComponent<MouseLookScript>(), prefab.AddComponent<PlayerSwitchLevels>(), prefab.AddComponent<FlashlightOnOffScript>(), prefab.AddComponent<DisplayNote>(), prefab.AddComponent<DisplayEscMenu>(), prefab.AddComponent<EnterText>() })
	foreach (var field in script.GetType().GetFields())
		if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Texture2D))
		{
			// Each blank is named after its field, so a clip prints under that name, as "sound
			// ReadNoteSound 1".
			var placeholder = (Object)Activator.CreateInstance(field.FieldType);
			placeholder.name = field.Name;
			field.SetValue(script, placeholder);
		}
prefab.GetComponent<DisplayNote>().notes = Enumerable.Range(1, 15).Select(n => new Texture2D { name = "note" + n }).ToArray();

// Every level is the same room: what UseButton knows on a ring round the spawn point, from straight ahead to the right.
var ring = Enumerable.Range(1, 15).Select(n => "Note" + n).Concat(new[] { "DoorToLower", "DoorToL1", "HatchToL3", "HatchToL2", "keyboard", "SafeButton", "GeneratorButton", "DoorToTools", "DoorToStorage", "ExitDoor", "flashlightobject" }).ToArray();
Application.levelBuilder = level =>
{
	var room = new GameObject("Room");
	room.AddComponent<CheckAndCreatePlayer>().prefab = prefab;
	room.AddComponent<DestroySafeScript>();
	room.AddComponent<DestroyFlashlightScript>();
	for (int i = 0; i < ring.Length; i++)
	{
		var thing = new GameObject(ring[i]);
		// Angles run 90, 102, 114 … degrees; sin puts 90 on +x, where the spawned player faces,
		// and each step turns towards −z, its right.
		float yaw = (90 + 12 * i) * MathF.PI / 180;
		thing.transform.position = new Vector3(26 + 1.5f * MathF.Sin(yaw), -470, 1465 + 1.5f * MathF.Cos(yaw));
		// At 1.5 units a 0.1 radius spans about 3.8 degrees either side, inside the 12-degree
		// spacing, so a ray from the spawn point meets one thing at most.
		thing.AddComponent<Collider>().radius = 0.1f;
		thing.AddComponent<Animation>();
	}
	foreach (var name in new[] { "SafeDoor", "DoorToToolsPivot", "DoorToStoragePivot" })
		new GameObject(name).AddComponent<Animation>();
};
// Loading drops every object not kept, so the prefab, whose Start never ran, leaves the scene and
// lives on only as the spawner's source.
Application.LoadLevel(0);

var started = new HashSet<MonoBehaviour>();
var shown = "";
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
	// Any other non-empty line is a button name held for this frame only, such as "Use".
	var words = line.Split(' ');
	Time.deltaTime = words[0] == "wait" ? float.Parse(words[1]) : 0.02f;
	if (words[0] == "Mouse") Input.axes[words[0] + " " + words[1]] = float.Parse(words[2]);
	else if (words[0] == "click") Input.click = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
	else if (words[0] == "type") Input.inputString = line.Substring(5);
	else if (words[0] != "wait" && line != "") Input.buttonsDown.Add(line);

	MonoBehaviour[] fresh;
	// Start can add scripts, as a spawner copying the player does, so passes repeat until none are
	// new; started.Add is true only for a first sighting.
	while ((fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(started.Add).ToArray()).Length > 0)
		Call(fresh, "Start");
	Call(Object.FindObjectsOfType<MonoBehaviour>(), "Update");
	// Cleared just before OnGUI, so anything drawn during Update is dropped.
	GUI.drawn.Clear();
	Call(Object.FindObjectsOfType<MonoBehaviour>(), "OnGUI");

	var screen = string.Concat(GUI.drawn.Select(item => "\n  " + item));
	// Printed only on change, so an unchanged frame prints nothing.
	if (screen != shown) Console.WriteLine("screen:" + screen);
	shown = screen;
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
