// Stand-in for Unity's objects and components: a plain scene of GameObjects that the scripts build, search,
// copy and destroy, with what a player would see or hear written to the console. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.FormattableString;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly HashSet<Object> kept = new HashSet<Object>();
		public string name;

		/// <summary>
		/// Unity names the copy with "(Clone)" added; this stub keeps the source's name, so
		/// GameObject.Find meets whichever of the two comes first in the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		/// <summary>
		/// Unity also destroys components and removes objects at the end of the frame; this stub
		/// removes GameObjects alone, at once, and ignores anything else.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject && GameObject.scene.Remove(gameObject)) Console.WriteLine("destroyed " + obj.name);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			kept.Add(target);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return scene.Find(gameObject => gameObject.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (value != on) Console.WriteLine(GetType().Name.ToLowerInvariant() + " " + gameObject.name + (value ? " on" : " off"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class Light : Behaviour
	{
	}

	/// <summary>A sphere round its transform's position.</summary>
	public class Collider : Component
	{
		public float radius;
	}

	public class Animation : Behaviour
	{
		public void Play(string animation)
		{
			Console.WriteLine("animation " + gameObject.name + " " + animation);
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine(Invariant($"sound {clip.name} {volumeScale}"));
		}
	}

	/// <summary>A named blank placeholder: no samples, no file.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>A named blank placeholder: no pixels, no file.</summary>
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
