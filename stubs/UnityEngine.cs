// Stand-in for the Unity engine (UnityEngine, with its UI, Events, SocialPlatforms and
// SocialPlatforms.GameCenter namespaces). An engine is not rebuilt: this holds only what the
// scripts in src/ and the example call, with a loop that the host advances one frame a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			EngineLoop.objects.Remove(go);
			go.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => behaviour.Call("OnDestroy"));
		}

		public static Object Instantiate(Object original)
		{
			return new GameObject(((GameObject)original).name + "(Clone)");
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log("[Unity] " + name + (value ? " shown" : " hidden"));
		}

		// As in the engine, a component's Awake runs as it is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault()
				?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		/// <summary>The degrees turned so far about each axis.</summary>
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public float waitLeft;
		}

		List<Routine> routines = new List<Routine>();
		internal bool started;

		internal void Call(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs the routine to its first yield now, as the engine does, and the rest in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine running = new Routine { body = routine };
			if(Advance(running))
				routines.Add(running);
		}

		static bool Advance(Routine routine)
		{
			if(!routine.body.MoveNext())
				return false;
			routine.waitLeft = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f;
			return true;
		}

		internal void StepRoutines(float deltaTime)
		{
			foreach(Routine routine in routines.ToList())
			{
				routine.waitLeft -= deltaTime;
				if(routine.waitLeft <= 0f && !Advance(routine))
					routines.Remove(routine);
			}
		}
	}

	/// <summary>
	/// The engine's player loop: each call is one frame. A level asked for during a frame is
	/// loaded at the start of the next, and every object not kept on load goes with the old one.
	/// </summary>
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string levelToLoad;
		/// <summary>What a stand-in delivers a frame later, as a network answer would come.</summary>
		internal static List<Action> nextFrame = new List<Action>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			if(levelToLoad != null)
			{
				objects.Where(go => !go.keptOnLoad).ToList().ForEach(Object.Destroy);
				levelToLoad = null;
			}
			List<Action> delivered = nextFrame;
			nextFrame = new List<Action>();
			delivered.ForEach(action => action());
			foreach(MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in Behaviours())
				behaviour.Call("Update");
			foreach(MonoBehaviour behaviour in Behaviours())
				behaviour.StepRoutines(deltaTime);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}
	}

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

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			return File.Exists(FileName)
				? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
				: new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(FileName);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, BlackBerryPlayer }

	public static class Application
	{
		/// <summary>Android, the phone these scripts are made for.</summary>
		public static RuntimePlatform platform;
		public static int targetFrameRate = -1;

		public static void LoadLevel(string name)
		{
			Debug.Log("[Unity] level loaded: " + name);
			EngineLoop.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("[Unity] URL opened: " + url);
		}
	}

	/// <summary>One phone: 1080x1920 at 440 dpi.</summary>
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static float dpi { get { return 440f; } }
	}

	public static class Input
	{
		static bool multiTouchDisabled;

		public static bool multiTouchEnabled
		{
			get { return !multiTouchDisabled; }
			set { multiTouchDisabled = !value; }
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>No prefabs are shipped, so nothing is found.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			return null;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Forwards to the active social platform.</summary>
	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
	}
}
