// Stand-in for the Unity engine, with only the members that the level's scripts call. It renders
// nothing and plays no sound. The host (the example, a test) calls Engine.Frame() once a frame to run
// the scene on a simulated clock; Engine.Reset() empties the scene, sets the clock back to 0 and
// clears PlayerPrefs, for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Frame removes only GameObjects once their time is up, so destroying a component does
		/// nothing in this stub, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.doomed.Add((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
		}

		public bool active { get => activeSelf; set => activeSelf = value; }
		public void SetActive(bool value) => activeSelf = value;
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, startCalled;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
		// Nothing here schedules Invoke calls, so none are pending.
		public void CancelInvoke() { }
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Transform
	{
		public Vector3 localPosition;
	}

	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z);
	public record struct Rect(float x, float y, float width, float height);
	public record WaitForSeconds(float seconds);

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f;
	}

	public static class PlayerPrefs
	{
		internal static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> Load() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => Load().GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public float pitch, volume;
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Nothing clears isPlaying here, unlike Unity, which clears it when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool loop;
		public float duration, startLifetime;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		// Runs a coroutine to its next yield; a WaitForSeconds holds it back that long, anything else a frame.
		internal static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		public static void Frame()
		{
			var live = scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			// Awake waits for the first frame in this stub; Unity calls it as soon as the
			// component is added to an active object.
			foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
			foreach (var b in live.Where(b => b.enabled && !b.startCalled)) { b.startCalled = true; b.Call("Start"); }
			foreach (var b in live.Where(b => b.enabled && b.startCalled && b.gameObject.activeSelf)) b.Call("Update");
			// A coroutine that yields null during Update is resumed again in this same frame,
			// unlike Unity, which resumes it next frame.
			foreach (var w in waiting.Where(w => w.at <= Time.time).ToList()) { waiting.Remove(w); Step(w.routine); }
			scene.RemoveAll(g => doomed.Any(d => d.obj == g && d.at <= Time.time));
			Time.time += Time.deltaTime;
		}

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			waiting.Clear();
			Time.time = 0;
			File.Delete(PlayerPrefs.path);
		}
	}
}
