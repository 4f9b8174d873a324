// Stand-in for the Unity player itself: the API the Player program and the tests use to register scenes and prefabs, run frames and press buttons.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		// The Resources folder (Resources.Load("DBF/Hero") reads <ResourcesRoot>/DBF/Hero.txt; a Resources/ folder inside it is looked in too).
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PrefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		public const float FrameTime = 1f / 30f;
		public static int FrameCount;
		public static Action<string> Log = line => Console.Error.WriteLine(line);
		// Exceptions thrown by the game's messages, coroutines and callbacks (each also written to standard error).
		public static int ExceptionCount;
		// Set by Application.Quit().
		public static bool QuitRequested;

		internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		// path may end in "*" to match every path with that prefix.
		public static void RegisterPrefab(string path, params Type[] components)
		{
			Placeholders.Register(path, null, components);
		}

		// setup runs after the components are added, before the fields are filled.
		public static void RegisterPrefab(string path, Action<GameObject> setup, params Type[] components)
		{
			Placeholders.Register(path, setup, components);
		}

		public static void RegisterBundleAssets(string bundle, params string[] names)
		{
			AssetBundle.s_Names[bundle] = names ?? new string[0];
		}

		// A scene object: components added, fields filled, then awake (when active).
		public static GameObject Build(string name, GameObject parent, params Type[] components)
		{
			return Build(name, parent, null, components);
		}

		public static GameObject Build(string name, GameObject parent, Action<GameObject> setup, params Type[] components)
		{
			GameObject go = Placeholders.Make(name, parent, setup, components, false, Vector3.zero, Quaternion.identity);
			Loop.WakeTree(go);
			return go;
		}

		// At once: destroys every object not kept with DontDestroyOnLoad, then builds the scene.
		public static void LoadScene(string name)
		{
			if(!s_Scenes.ContainsKey(name))
				throw new ArgumentException("no scene registered under " + name);
			Loop.LoadScene(name);
		}

		// One frame: Start for new scripts, FixedUpdate steps by scaled time, Update, coroutines, deferred Destroys, end-of-frame yields (and their Destroys), a pending scene load.
		public static void Frame()
		{
			Loop.Frame(FrameTime);
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for(int i = 0; i < frames; i++)
				Frame();
		}

		// An active object by name (a "(Clone)" suffix may be left out) or by a path "Parent/Child" matching the end of its path; the most recent one when names repeat,
		// or with "#N" after the name or path the Nth made (N from 1).
		public static GameObject Find(string nameOrPath)
		{
			if(string.IsNullOrEmpty(nameOrPath))
				return null;
			int nth = 0;
			int hash = nameOrPath.LastIndexOf('#');
			if(hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out nth))
				nameOrPath = nameOrPath.Substring(0, hash);
			string[] parts = nameOrPath.Trim().Trim('/').Split('/');
			for(int i = Loop.s_Objects.Count - 1; i >= 0; i--)
			{
				GameObject go = Loop.s_Objects[nth > 0 ? Loop.s_Objects.Count - 1 - i : i];
				if(Loop.IsActive(go) && PathMatches(go, parts) && (nth <= 0 || --nth == 0))
					return go;
			}
			return null;
		}

		private static bool PathMatches(GameObject go, string[] parts)
		{
			Transform t = go.m_Transform;
			for(int i = parts.Length - 1; i >= 0; i--)
			{
				if(t == null || !NameMatches(t.m_GameObject.name, parts[i]))
					return false;
				t = t.m_Parent;
			}
			return true;
		}

		private static bool NameMatches(string name, string wanted)
		{
			return name == wanted || name == wanted + "(Clone)";
		}

		// OnPress(true), OnPress(false) and OnClick to every script on the object, as a tap does; like a frame's, after the pending Start()s.
		public static bool Click(string nameOrPath)
		{
			Loop.RunStarts();
			GameObject go = Find(nameOrPath);
			if(!Taps.TakesTouch(go))
				return false;
			Taps.BeginTouch(go);
			Taps.SendToAll(go, "OnPress", true);
			Taps.SendToAll(go, "OnPress", false);
			Taps.SendToAll(go, "OnClick", null);
			return true;
		}

		// A press, a drag by (dx, dy) screen pixels in ten steps (OnDrag each), a release; OnClick only if nothing asked for clicks based on the drag.
		public static bool Drag(string nameOrPath, float dx, float dy)
		{
			Loop.RunStarts();
			GameObject go = Find(nameOrPath);
			if(!Taps.TakesTouch(go))
				return false;
			Taps.BeginTouch(go);
			Taps.SendToAll(go, "OnPress", true);
			const int steps = 10;
			Vector2 step = new Vector2(dx / steps, dy / steps);
			for(int i = 0; i < steps; i++)
			{
				UICamera.MouseOrTouch touch = UICamera.currentTouch;
				touch.pos = new Vector2(touch.pos.x + step.x, touch.pos.y + step.y);
				Taps.SendToAll(go, "OnDrag", step);
			}
			Taps.SendToAll(go, "OnPress", false);
			if(UICamera.currentTouch.clickNotification == UICamera.ClickNotification.Always)
				Taps.SendToAll(go, "OnClick", null);
			return true;
		}

		// Types into the UIInput on that object.
		public static bool Type(string nameOrPath, string text)
		{
			GameObject go = Find(nameOrPath);
			UIInput input = (UIInput)Loop.FindComponent(go, typeof(UIInput));
			if(input == null)
				return false;
			input.value = text;
			return true;
		}

		// Input.GetKeyDown(key) is true during the next frame.
		public static void PressKey(KeyCode key)
		{
			Loop.s_KeysNext.Add(key);
		}

		public static string Show()
		{
			return ShowTree.Text();
		}

		// Destroys everything (kept objects too, with OnDestroy), resets the clock, timeScale, pending loads, the sign-in's score and the store session; registrations and the saved sign-in stay.
		public static void Reset()
		{
			Loop.ResetAll();
			FrameCount = 0;
			ExceptionCount = 0;
			QuitRequested = false;
			UICamera.ResetStatics();
			GoogleAnalytics.instance = null;
			FB.ResetSession();
			Unibiller.ResetSession();
		}
	}
}
