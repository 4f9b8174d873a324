// Stand-in for the engine's player loop (internal): the object registry, messages by reflection, coroutines, the clock, deferred destruction and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Loop
	{
		internal const double FixedStep = 0.02;
		private const double Epsilon = 1e-6;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
		private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly List<Object> s_PendingDestroy = new List<Object>();
		internal static int s_SuppressWake;
		internal static double s_Time;
		internal static double s_RealTime;
		internal static float s_TimeScale = 1f;
		internal static int s_FixedSteps;
		internal static string s_PendingLoad;
		internal static string s_CurrentScene;
		internal static HashSet<KeyCode> s_KeysNow = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_KeysNext = new HashSet<KeyCode>();

		#region Messages
		internal sealed class Messages
		{
			/// <summary>
			/// OnEnable, OnDisable and LateUpdate are not among these messages, so scripts never
			/// receive them here, unlike in Unity.
			/// </summary>
			public MethodInfo Awake, Start, Update, FixedUpdate, OnDestroy, OnClick, OnPress, OnDrag;
		}

		private static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();
		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Messages MessagesOf(Type t)
		{
			Messages m;
			if(s_Messages.TryGetValue(t, out m))
				return m;
			m = new Messages();
			m.Awake = FindMethod(t, "Awake", Type.EmptyTypes);
			m.Start = FindMethod(t, "Start", Type.EmptyTypes);
			m.Update = FindMethod(t, "Update", Type.EmptyTypes);
			m.FixedUpdate = FindMethod(t, "FixedUpdate", Type.EmptyTypes);
			m.OnDestroy = FindMethod(t, "OnDestroy", Type.EmptyTypes);
			m.OnClick = FindMethod(t, "OnClick", Type.EmptyTypes);
			m.OnPress = FindMethod(t, "OnPress", new Type[] { typeof(bool) });
			m.OnDrag = FindMethod(t, "OnDrag", new Type[] { typeof(Vector2) });
			s_Messages[t] = m;
			return m;
		}

		// The most derived method of that name and parameters, of any visibility.
		internal static MethodInfo FindMethod(Type t, string name, Type[] args)
		{
			for(Type c = t; c != null && c != typeof(MonoBehaviour); c = c.BaseType)
			{
				MethodInfo m = c.GetMethod(name, AnyInstance, null, args, null);
				if(m != null)
					return m;
			}
			return null;
		}

		internal static void Send(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				// Any message that returns an IEnumerator is run as a coroutine here, Awake and
				// Update included, while Unity lets only some messages, such as Start, be
				// coroutines.
				IEnumerator routine = result as IEnumerator;
				if(routine != null)
					StartCoroutine(b, routine, null);
			}
			catch(Exception ex)
			{
				Report(ex);
			}
		}

		// Like the engine: an exception in a message or coroutine step is logged and the frame goes on.
		internal static void Report(Exception ex)
		{
			Host.ExceptionCount++;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(string line in ex.ToString().Split('\n'))
			{
				// The stand-in's reflection calls say nothing about the game's error.
				if(line.Contains(" System.Reflection.") || line.Contains(" InvokeStub_") || line.Contains(" UnityEngine.Loop."))
					continue;
				sb.Append(line.TrimEnd('\r')).Append('\n');
			}
			Console.Error.Write(sb.ToString());
		}
		#endregion

		#region Objects and components
		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static bool IsActive(GameObject go)
		{
			if(ReferenceEquals(go, null) || go.m_Destroyed || !go.m_InScene)
				return false;
			for(Transform t = go.m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				if(!t.m_GameObject.m_ActiveSelf)
					return false;
			}
			return true;
		}

		internal static Component FindComponent(GameObject go, Type type)
		{
			if(ReferenceEquals(go, null))
				return null;
			foreach(Component c in go.m_Components)
			{
				if(!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		internal static Component GetComponent(GameObject go, Type type, bool addOnPlaceholder)
		{
			Component c = FindComponent(go, type);
			if(c == null && addOnPlaceholder && !ReferenceEquals(go, null) && go.m_Placeholder && !go.m_Destroyed && Placeholders.IsAutoAdded(type))
				c = AddComponent(go, type);
			return c;
		}

		private static Component FindInChildren(GameObject go, Type type)
		{
			Component c = FindComponent(go, type);
			if(c != null)
				return c;
			foreach(Transform child in go.m_Transform.m_Children)
			{
				if(!child.m_GameObject.m_ActiveSelf)
					continue;
				c = FindInChildren(child.m_GameObject, type);
				if(c != null)
					return c;
			}
			return null;
		}

		internal static Component GetComponentInChildren(GameObject go, Type type)
		{
			if(ReferenceEquals(go, null))
				return null;
			Component c = FindInChildren(go, type);
			if(c == null && go.m_Placeholder && !go.m_Destroyed && Placeholders.IsAutoAdded(type))
				c = AddComponent(Placeholders.NewChild(go, type.Name), type);
			return c;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if(!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
				throw new ArgumentException("AddComponent: " + type.FullName + " cannot be added");
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch(TargetInvocationException ex)
			{
				Report(ex.InnerException ?? ex);
				return null;
			}
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb != null && go.m_InScene)
				s_Behaviours.Add(mb);
			if(go.m_InScene && s_SuppressWake == 0 && IsActive(go))
				Wake(c);
			return c;
		}

		private static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb == null || mb.m_Awoken || mb.m_Destroyed)
				return;
			mb.m_Awoken = true;
			s_PendingStart.Add(mb);
			MethodInfo m = MessagesOf(mb.GetType()).Awake;
			if(m != null)
				Send(mb, m, null);
		}

		// Awake for every not yet awake component of the active objects of this tree, parents first.
		internal static void WakeTree(GameObject go)
		{
			if(s_SuppressWake > 0 || !IsActive(go))
				return;
			foreach(Component c in go.m_Components.ToArray())
			{
				if(IsActive(go))
					Wake(c);
			}
			foreach(Transform child in go.m_Transform.m_Children.ToArray())
				WakeTree(child.m_GameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if(go.m_ActiveSelf == value)
				return;
			bool was = IsActive(go);
			go.m_ActiveSelf = value;
			ActivityChanged(go, was);
		}

		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool now = IsActive(go);
			if(was && !now)
				StopCoroutinesUnder(go);
			else if(!was && now)
				WakeTree(go);
		}

		internal static bool IsUnder(GameObject go, GameObject root)
		{
			for(Transform t = go.m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				if(ReferenceEquals(t.m_GameObject, root))
					return true;
			}
			return false;
		}

		internal static GameObject Root(GameObject go)
		{
			Transform t = go.m_Transform;
			while(!ReferenceEquals(t.m_Parent, null))
				t = t.m_Parent;
			return t.m_GameObject;
		}

		internal static GameObject FindWithTag(string tag)
		{
			foreach(GameObject go in s_Objects)
			{
				if(go.tag == tag && IsActive(go))
					return go;
			}
			return null;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if(c != null)
				go = c.m_GameObject;
			if(IsAlive(go))
				Root(go).m_DontDestroy = true;
		}

		private static bool IsAlive(Object o)
		{
			return Object.IsAlive(o);
		}
		#endregion

		#region Instantiate
		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if(!IsAlive(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			Component comp = original as Component;
			if(comp != null)
				src = comp.m_GameObject;
			if(src != null)
			{
				GameObject copy = src.m_PrefabKey != null
					? Placeholders.BuildPrefab(src, place, position, rotation)
					: CloneLive(src, place, position, rotation);
				if(comp != null)
					return FindComponent(copy, comp.GetType());
				return copy;
			}
			Object asset = original.CloneShallow();
			asset.name = original.name + "(Clone)";
			return asset;
		}

		// A copy of a live object: the tree, its components by type with their field values, references inside the tree mapped to the copies.
		private static GameObject CloneLive(GameObject src, bool place, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			s_SuppressWake++;
			try
			{
				copy = CloneTree(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.m_Transform.m_LocalPosition = place ? position : src.m_Transform.position;
				copy.m_Transform.m_LocalRotation = place ? rotation : src.m_Transform.rotation;
				foreach(KeyValuePair<object, object> pair in map)
				{
					Component from = pair.Key as Component;
					if(from != null && !(from is Transform))
						CopyFields(from, (Component)pair.Value, map);
				}
			}
			finally
			{
				s_SuppressWake--;
			}
			WakeTree(copy);
			return copy;
		}

		private static GameObject CloneTree(GameObject src, GameObject parentCopy, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name, true);
			g.tag = src.tag;
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.m_Placeholder = src.m_Placeholder;
			map[src] = g;
			map[src.m_Transform] = g.m_Transform;
			if(parentCopy != null)
				g.m_Transform.SetParent(parentCopy.m_Transform, false);
			g.m_Transform.m_LocalPosition = src.m_Transform.m_LocalPosition;
			g.m_Transform.m_LocalRotation = src.m_Transform.m_LocalRotation;
			g.m_Transform.m_LocalScale = src.m_Transform.m_LocalScale;
			foreach(Component c in src.m_Components.ToArray())
			{
				if(c is Transform || c.m_Destroyed)
					continue;
				Component nc = AddComponent(g, c.GetType());
				if(nc != null)
					map[c] = nc;
			}
			foreach(Transform child in src.m_Transform.m_Children.ToArray())
				CloneTree(child.m_GameObject, g, map);
			return g;
		}

		private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			Behaviour fb = from as Behaviour;
			if(fb != null)
				((Behaviour)to).enabled = fb.enabled;
			for(Type t = from.GetType(); !ReferenceEquals(t, null) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach(FieldInfo f in t.GetFields(AnyInstance))
				{
					// Every instance field is copied, private and non-serialized ones included,
					// and references that point outside the tree, such as lists, arrays and plain
					// class objects, are shared with the original, unlike Unity's Instantiate,
					// which copies only serialized fields and gives the copy its own arrays and
					// lists.
					object value = f.GetValue(from);
					object mapped;
					if(value != null && map.TryGetValue(value, out mapped))
						value = mapped;
					f.SetValue(to, value);
				}
			}
		}
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName)
		{
			MethodInfo m = methodName == null ? null : FindMethod(owner.GetType(), methodName, Type.EmptyTypes);
			if(m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Host.Log("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(owner, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch(Exception ex)
			{
				Report(ex);
				return null;
			}
			return StartCoroutine(owner, routine, methodName);
		}

		// Runs the first step at once; an inactive object cannot start one.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if(routine == null || ReferenceEquals(owner, null))
				return null;
			if(!IsAlive(owner) || !IsActive(owner.m_GameObject))
			{
				Host.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, name);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		private static void Step(Coroutine co)
		{
			if(co.m_Done)
				return;
			if(!IsAlive(co.m_Owner))
			{
				co.m_Done = true;
				return;
			}
			bool more;
			co.m_Wait = Coroutine.Wait.None;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch(Exception ex)
			{
				Report(ex);
				more = false;
			}
			if(co.m_Done)
				return;
			if(!more)
			{
				Finish(co);
				return;
			}
			object y = co.m_Routine.Current;
			co.m_Frame = Host.FrameCount;
			co.m_FixedStep = s_FixedSteps;
			if(y is WaitForSeconds)
			{
				co.m_Wait = Coroutine.Wait.Seconds;
				co.m_Until = s_Time + ((WaitForSeconds)y).m_Seconds;
			}
			else if(y is WaitForEndOfFrame)
				co.m_Wait = Coroutine.Wait.EndOfFrame;
			else if(y is WaitForFixedUpdate)
				co.m_Wait = Coroutine.Wait.FixedUpdate;
			else if(y is Coroutine && !((Coroutine)y).m_Done)
			{
				co.m_Wait = Coroutine.Wait.Child;
				((Coroutine)y).m_Waiters.Add(co);
			}
			else
				co.m_Wait = Coroutine.Wait.NextFrame;	// null, a WWW (already done), a finished coroutine, anything else
		}

		// A parent waiting on this one goes on at once.
		private static void Finish(Coroutine co)
		{
			co.m_Done = true;
			foreach(Coroutine parent in co.m_Waiters.ToArray())
			{
				if(!parent.m_Done && parent.m_Wait == Coroutine.Wait.Child)
					Step(parent);
			}
			co.m_Waiters.Clear();
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach(Coroutine co in s_Coroutines)
			{
				if(!co.m_Done && ReferenceEquals(co.m_Owner, owner) && (name == null || co.m_Name == name))
					co.m_Done = true;
			}
		}

		private static void StopCoroutinesUnder(GameObject go)
		{
			foreach(Coroutine co in s_Coroutines)
			{
				if(!co.m_Done && IsUnder(co.m_Owner.m_GameObject, go))
					co.m_Done = true;
			}
		}

		private static void Resume(Coroutine.Wait kind)
		{
			foreach(Coroutine co in s_Coroutines.ToArray())
			{
				if(co.m_Done || co.m_Wait != kind)
					continue;
				bool ready;
				switch(kind)
				{
				case Coroutine.Wait.Seconds:
					ready = co.m_Frame < Host.FrameCount && s_Time + Epsilon >= co.m_Until;
					break;
				case Coroutine.Wait.NextFrame:
					ready = co.m_Frame < Host.FrameCount;
					break;
				case Coroutine.Wait.FixedUpdate:
					ready = co.m_FixedStep < s_FixedSteps;
					break;
				default:
					ready = true;
					break;
				}
				if(ready)
					Step(co);
			}
		}
		#endregion

		#region Frame
		internal static void RunStarts()
		{
			for(int pass = 0; pass < 100 && s_PendingStart.Count > 0; pass++)
			{
				MonoBehaviour[] batch = s_PendingStart.ToArray();
				s_PendingStart.Clear();
				List<MonoBehaviour> waiting = new List<MonoBehaviour>();
				bool ran = false;
				foreach(MonoBehaviour b in batch)
				{
					if(b.m_Destroyed || b.m_Started)
						continue;
					if(!b.enabled || !IsActive(b.m_GameObject))
					{
						waiting.Add(b);
						continue;
					}
					b.m_Started = true;
					ran = true;
					MethodInfo m = MessagesOf(b.GetType()).Start;
					if(m != null)
						Send(b, m, null);
				}
				s_PendingStart.InsertRange(0, waiting);
				if(!ran)
					break;
			}
		}

		private static void CallAll(bool fixedUpdate)
		{
			foreach(MonoBehaviour b in s_Behaviours.ToArray())
			{
				if(b.m_Destroyed || !b.m_Started)
					continue;
				Messages msgs = MessagesOf(b.GetType());
				MethodInfo m = fixedUpdate ? msgs.FixedUpdate : msgs.Update;
				if(m == null || !b.enabled || !IsActive(b.m_GameObject))
					continue;
				Send(b, m, null);
			}
		}

		internal static void Frame(double realDelta)
		{
			Host.FrameCount++;
			s_KeysNow = s_KeysNext;
			s_KeysNext = new HashSet<KeyCode>();
			s_RealTime += realDelta;
			s_Time += realDelta * s_TimeScale;

			RunStarts();
			// Every fixed step owed is run, however large realDelta is, while Unity caps each
			// frame's time with Time.maximumDeltaTime, so after a long frame more FixedUpdate
			// calls run here than in Unity.
			while((s_FixedSteps + 1) * FixedStep <= s_Time + Epsilon)
			{
				s_FixedSteps++;
				CallAll(true);
				Resume(Coroutine.Wait.FixedUpdate);
				RunStarts();
			}

			RunStarts();
			CallAll(false);
			Resume(Coroutine.Wait.Seconds);
			Resume(Coroutine.Wait.NextFrame);
			Animation.SendEvents();

			// Destruction comes after the update loop and before the (absent) rendering; end-of-frame yields come after rendering.
			ProcessDestroys();
			Resume(Coroutine.Wait.EndOfFrame);
			ProcessDestroys();
			if(s_PendingLoad != null)
			{
				string scene = s_PendingLoad;
				s_PendingLoad = null;
				LoadScene(scene);
			}
			s_Coroutines.RemoveAll(co => co.m_Done);
			s_KeysNow.Clear();
		}
		#endregion

		#region Destroy and scenes
		internal static void Destroy(Object obj)
		{
			if(IsAlive(obj))
				s_PendingDestroy.Add(obj);
		}

		internal static void ProcessDestroys()
		{
			for(int pass = 0; pass < 1000 && s_PendingDestroy.Count > 0; pass++)
			{
				Object[] batch = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach(Object o in batch)
					DestroyNow(o);
			}
			Compact();
		}

		internal static void DestroyNow(Object o)
		{
			if(!IsAlive(o))
				return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if(go != null)
				DestroyGameObject(go);
			else if(c is Transform)
				DestroyGameObject(c.m_GameObject);
			else if(c != null)
				DestroyComponent(c);
			else
				o.m_Destroyed = true;
		}

		private static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach(Transform child in go.m_Transform.m_Children)
				Collect(child.m_GameObject, into);
		}

		// OnDestroy runs for every awake script of the tree while the tree is still whole; then all of it turns to fake null.
		private static void DestroyGameObject(GameObject go)
		{
			if(go.m_Destroyed)
				return;
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			StopCoroutinesUnder(go);
			foreach(GameObject g in tree)
			{
				foreach(Component c in g.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if(mb != null && mb.m_Awoken && !mb.m_Destroyed)
					{
						MethodInfo m = MessagesOf(mb.GetType()).OnDestroy;
						if(m != null)
							Send(mb, m, null);
					}
				}
			}
			Transform parent = go.m_Transform.m_Parent;
			if(!ReferenceEquals(parent, null))
				parent.m_Children.Remove(go.m_Transform);
			go.m_Transform.m_Parent = null;
			foreach(GameObject g in tree)
			{
				g.m_Destroyed = true;
				foreach(Component c in g.m_Components)
					c.m_Destroyed = true;
			}
		}

		private static void DestroyComponent(Component c)
		{
			StopCoroutines(c as MonoBehaviour, null);
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb != null && mb.m_Awoken)
			{
				MethodInfo m = MessagesOf(mb.GetType()).OnDestroy;
				if(m != null)
					Send(mb, m, null);
			}
			c.m_Destroyed = true;
			if(c.m_GameObject != null)
				c.m_GameObject.m_Components.Remove(c);
		}

		private static void Compact()
		{
			s_Objects.RemoveAll(g => g.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_PendingStart.RemoveAll(b => b.m_Destroyed);
		}

		// Destroys every root that is not kept across loads, then builds the scene registered under that name.
		internal static void LoadScene(string name)
		{
			Action build;
			if(!Host.s_Scenes.TryGetValue(name, out build))
			{
				Host.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach(GameObject go in s_Objects.ToArray())
			{
				if(!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null) && !go.m_DontDestroy)
					DestroyGameObject(go);
			}
			Compact();
			s_CurrentScene = name;
			try
			{
				build();
			}
			catch(Exception ex)
			{
				Report(ex);
			}
		}

		internal static void ResetAll()
		{
			s_PendingLoad = null;
			s_PendingDestroy.Clear();
			foreach(GameObject go in s_Objects.ToArray())
			{
				if(!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null))
					DestroyGameObject(go);
			}
			s_PendingDestroy.Clear();
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_PendingStart.Clear();
			foreach(Coroutine co in s_Coroutines)
				co.m_Done = true;
			s_Coroutines.Clear();
			s_Time = 0;
			s_RealTime = 0;
			s_FixedSteps = 0;
			s_TimeScale = 1f;
			s_CurrentScene = null;
			s_KeysNow = new HashSet<KeyCode>();
			s_KeysNext = new HashSet<KeyCode>();
			Random.Reseed();
		}
		#endregion
	}
}
