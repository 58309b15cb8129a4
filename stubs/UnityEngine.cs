// Stand-in for the Unity engine, which can't be had here: not Unity, only the members that the
// scripts call, doing that work plainly, and Engine, which runs frames as the Unity player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		T Get<T>() where T : Component => (T)GetComponent(typeof(T));
		public Transform transform => Get<Transform>();
		public Animation animation => Get<Animation>();
		public Renderer renderer => Get<Renderer>();
		public Camera camera => Get<Camera>();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public string name => gameObject.name;
		public Renderer renderer => gameObject.renderer;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Material
	{
		public string name;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AnimationClip
	{
	}

	public class AnimationState
	{
		public float time;
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.GetValueOrDefault(name);

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

		public void Play(string animation) => playing = animation;

		internal void Advance()
		{
			if (this[playing ?? ""] is AnimationState state) state.time += Time.deltaTime * state.speed;
		}
	}

	/// <summary>
	/// Runs forward along z from origin.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	/// <summary>
	/// A box of this size around the object's position.
	/// </summary>
	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	/// <summary>
	/// Looks along z; a screen point in pixels moves the ray that much from the camera's position.
	/// </summary>
	public class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 p)
		{
			var o = gameObject.transform.position;
			return new Ray { origin = new Vector3(o.x + p.x, o.y + p.y, o.z) };
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var nearest = float.MaxValue;
			foreach (var o in GameObject.all)
			{
				if (!(o.GetComponent(typeof(BoxCollider)) is BoxCollider box))
				{
					continue;
				}
				var p = o.transform.position;
				var near = p.z - box.size.z / 2;
				if (Math.Abs(p.x - ray.origin.x) <= box.size.x / 2 && Math.Abs(p.y - ray.origin.y) <= box.size.y / 2
					&& p.z + box.size.z / 2 >= ray.origin.z && near < nearest)
				{
					nearest = near;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	/// <summary>
	/// Kept in a file beside the program, read again after each Engine.Reset.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values = null;
			File.Delete(file);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Quit sets it false, and the player stops.
		/// </summary>
		public static bool isPlaying { get; internal set; } = true;

		public static void Quit() => isPlaying = false;
	}

	/// <summary>
	/// Not Unity's: frames as the Unity player runs them, and a clean start.
	/// </summary>
	public static class Engine
	{
		public static void Reset()
		{
			GameObject.all.Clear();
			Time.timeScale = 1;
			Application.isPlaying = true;
			PlayerPrefs.values = null;
		}

		/// <summary>
		/// One frame with this touch: Start on each new script, Update on each, by name; then the clips move.
		/// </summary>
		public static void Frame(bool down, bool up, float x, float y)
		{
			Input.down = down;
			Input.up = up;
			Input.mousePosition = new Vector3(x, y, 0);
			var components = GameObject.all.SelectMany(o => o.components).ToList();
			var scripts = components.OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.GetType().GetMethod("Start")?.Invoke(script, null);
			}
			foreach (var script in scripts)
			{
				script.GetType().GetMethod("Update")?.Invoke(script, null);
			}
			foreach (var animation in components.OfType<Animation>())
			{
				animation.Advance();
			}
		}
	}
}
