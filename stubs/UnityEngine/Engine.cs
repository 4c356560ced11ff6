// Stand-in for Unity's physics, input, time, screen, audio listener, application and GUI: the members that
// the scripts and the host call. The host sets this frame's input and reads what the GUI drew.
using System;
using System.Collections.Generic;
using static System.FormattableString;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>The nearest collider in the scene that the ray meets within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			var ray = Numerics.Vector3.Normalize(direction.numerics);
			foreach (var collider in Object.FindObjectsOfType<Collider>())
			{
				var offset = origin.numerics - collider.transform.position.numerics;
				float along = -Numerics.Vector3.Dot(offset, ray);
				float gap = along * along - offset.LengthSquared() + collider.radius * collider.radius;
				float enter = along - MathF.Sqrt(gap);
				if (gap >= 0 && enter >= 0 && enter <= distance)
				{
					distance = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>What the host set for this frame.</summary>
	public static class Input
	{
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3? click;
		public static string inputString = "";

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		public static float GetAxis(string axisName)
		{
			axes.TryGetValue(axisName, out float value);
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static readonly int width = 1024, height = 768;
		public static bool lockCursor;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static bool isPlaying = true;
		/// <summary>The host's part of a level load: it builds that level's scene.</summary>
		public static Action<int> levelBuilder;

		public static void Quit()
		{
			Console.WriteLine("quit");
			isPlaying = false;
		}

		public static void LoadLevel(int index)
		{
			GameObject.scene.RemoveAll(gameObject => !Object.kept.Contains(gameObject));
			Console.WriteLine("level " + index);
			levelBuilder?.Invoke(index);
			foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
				script.GetType().GetMethod("OnLevelWasLoaded")?.Invoke(script, new object[] { index });
		}
	}

	/// <summary>Each control adds a line to what this frame drew.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();
		public static int depth;
		public static Color color = new Color(1, 1, 1, 1);

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + image.name + " " + position + (color.a < 1 ? Invariant($" alpha {color.a:0.00}") : ""));
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add("label " + position + " " + text.Split('\n')[0]);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Input.click is Vector3 point && point.x >= position.x && point.x <= position.x + position.width && point.y >= position.y && point.y <= position.y + position.height)
				value = leftValue + (point.x - position.x) / position.width * (rightValue - leftValue);
			value = Math.Clamp(value, leftValue, rightValue);
			drawn.Add(Invariant($"slider {position} {value}"));
			return value;
		}

		public static string TextField(Rect position, string text)
		{
			text += Input.inputString;
			drawn.Add("textfield " + position + " " + text);
			return text;
		}
	}
}
