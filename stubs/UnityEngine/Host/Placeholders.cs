// Stand-in for authored scenes, prefabs and editor-wired fields (internal): placeholder prefabs built from registered recipes, with null GameObject/Component fields filled by child objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		internal const int MaxDepth = 4;

		internal sealed class Recipe
		{
			public Type[] Components = Type.EmptyTypes;
			public Action<GameObject> Setup;
		}

		private static readonly Dictionary<string, Recipe> s_Exact = new Dictionary<string, Recipe>();
		private static readonly Dictionary<string, Recipe> s_Prefix = new Dictionary<string, Recipe>();
		private static readonly Dictionary<string, GameObject> s_Templates = new Dictionary<string, GameObject>();
		private static readonly Dictionary<string, Type> s_GameClasses = new Dictionary<string, Type>();
		private static readonly HashSet<Assembly> s_Scanned = new HashSet<Assembly>();

		// The stand-in types a prefab would have held: GetComponent on a placeholder adds them when missing.
		private static readonly HashSet<Type> s_AutoAdded = new HashSet<Type>
		{
			typeof(Collider), typeof(Camera), typeof(Animation), typeof(Animator), typeof(AudioSource),
			typeof(UIWidget), typeof(UILabel), typeof(UISprite), typeof(UITexture), typeof(UIPanel),
			typeof(UIButton), typeof(UIImageButton), typeof(UIInput), typeof(UISlider), typeof(UIGrid),
			typeof(UIDragObject), typeof(UISpriteAnimation), typeof(UIPlaySound),
			typeof(tk2dSprite), typeof(tk2dTiledSprite), typeof(tk2dSlicedSprite), typeof(tk2dSpriteAnimator),
		};

		internal static bool IsAutoAdded(Type t)
		{
			return s_AutoAdded.Contains(t);
		}

		internal static bool IsStandIn(Type t)
		{
			return t.Assembly == typeof(Placeholders).Assembly;
		}

		internal static void Register(string path, Action<GameObject> setup, Type[] components)
		{
			Recipe r = new Recipe();
			r.Components = components ?? Type.EmptyTypes;
			r.Setup = setup;
			if(path.EndsWith("*"))
				s_Prefix[path.Substring(0, path.Length - 1)] = r;
			else
				s_Exact[path] = r;
		}

		internal static string LastPart(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}

		// The registered recipe (exact, else the longest prefix), else the game class named like the last part, else nothing.
		internal static Recipe Resolve(string key)
		{
			Recipe r;
			if(s_Exact.TryGetValue(key, out r))
				return r;
			string best = null;
			foreach(KeyValuePair<string, Recipe> pair in s_Prefix)
			{
				if(key.StartsWith(pair.Key, StringComparison.Ordinal) && (best == null || pair.Key.Length > best.Length))
					best = pair.Key;
			}
			if(best != null)
				return s_Prefix[best];
			r = new Recipe();
			Type t = FindGameClass(LastPart(key));
			if(!ReferenceEquals(t, null))
				r.Components = new Type[] { t };
			return r;
		}

		private static Type FindGameClass(string name)
		{
			foreach(Type t in NewGameTypes(s_Scanned))
			{
				if(!t.IsAbstract && !t.IsGenericTypeDefinition && typeof(MonoBehaviour).IsAssignableFrom(t) && !s_GameClasses.ContainsKey(t.Name))
					s_GameClasses[t.Name] = t;
			}
			Type found;
			s_GameClasses.TryGetValue(name, out found);
			return found;
		}

		// The types of the game's assemblies loaded and not yet in the scanned set (which this adds them to).
		internal static IEnumerable<Type> NewGameTypes(HashSet<Assembly> scanned)
		{
			foreach(Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if(!scanned.Add(asm) || asm.IsDynamic || !IsGameAssembly(asm))
					continue;
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch(ReflectionTypeLoadException ex)
				{
					types = ex.Types;
				}
				foreach(Type t in types)
				{
					if(!ReferenceEquals(t, null))
						yield return t;
				}
			}
		}

		// An assembly built against the stand-in (the game, the Player, tests), not the stand-in itself.
		internal static bool IsGameAssembly(Assembly asm)
		{
			if(asm == typeof(Placeholders).Assembly)
				return false;
			string mine = typeof(Placeholders).Assembly.GetName().Name;
			foreach(AssemblyName n in asm.GetReferencedAssemblies())
			{
				if(n.Name == mine)
					return true;
			}
			return false;
		}

		// A prefab template: not in the scene, never awake, named after the last part of the key.
		internal static GameObject Template(string key)
		{
			GameObject t;
			if(!s_Templates.TryGetValue(key, out t))
			{
				t = new GameObject(LastPart(key), false);
				t.m_PrefabKey = key;
				t.m_Placeholder = true;
				s_Templates[key] = t;
			}
			return t;
		}

		// A fresh copy of a placeholder prefab by its recipe (at the root), awake when active.
		internal static GameObject BuildPrefab(GameObject template, bool place, Vector3 position, Quaternion rotation)
		{
			Recipe r = Resolve(template.m_PrefabKey);
			GameObject go = Make(template.name + "(Clone)", null, r.Setup, r.Components, place, position, rotation);
			Loop.WakeTree(go);
			return go;
		}

		// Components added, the setup run, the fields filled; nothing awake yet.
		internal static GameObject Make(string name, GameObject parent, Action<GameObject> setup, Type[] components, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject go;
			Loop.s_SuppressWake++;
			try
			{
				go = new GameObject(name, true);
				go.m_Placeholder = true;
				if(!ReferenceEquals(parent, null))
					go.m_Transform.SetParent(parent.m_Transform, false);
				if(place)
				{
					go.m_Transform.position = position;
					go.m_Transform.rotation = rotation;
				}
				if(components != null)
				{
					foreach(Type t in components)
					{
						if(!ReferenceEquals(t, null))
							Loop.AddComponent(go, t);
					}
				}
				if(setup != null)
				{
					try
					{
						setup(go);
					}
					catch(Exception ex)
					{
						Loop.Report(ex);
					}
				}
				Fill(go, 0);
			}
			finally
			{
				Loop.s_SuppressWake--;
			}
			return go;
		}

		internal static GameObject NewChild(GameObject parent, string name)
		{
			GameObject child = new GameObject(name, true);
			child.m_Placeholder = true;
			child.m_Transform.SetParent(parent.m_Transform, false);
			return child;
		}

		// Stands in for the editor's wiring: every null public or [SerializeField] GameObject/Component field of the game's scripts gets a child named after it (an AudioClip, Font or Material field a blank asset of that name),
		// except the fields the game's own code assigns (those start null, as the code expects).
		internal static void Fill(GameObject go, int depth)
		{
			foreach(Component c in go.m_Components.ToArray())
			{
				if(c is MonoBehaviour && !IsStandIn(c.GetType()))
					FillComponent(c, depth);
			}
		}

		private static void FillComponent(Component c, int depth)
		{
			for(Type t = c.GetType(); !ReferenceEquals(t, null) && !IsStandIn(t); t = t.BaseType)
			{
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(!IsWired(f))
						continue;
					Type ft = f.FieldType;
					if(ft.IsArray)
					{
						Array array = f.GetValue(c) as Array;
						Type et = ft.GetElementType();
						if(array == null || array.Rank != 1 || !IsFillable(et))
							continue;
						for(int i = 0; i < array.Length; i++)
						{
							if(IsNullSlot(array.GetValue(i)))
								array.SetValue(Create(c.m_GameObject, f.Name + i, et, depth), i);
						}
					}
					else if(IsFillable(ft) && IsNullSlot(f.GetValue(c)))
						f.SetValue(c, Owner(c, ft) ?? Create(c.m_GameObject, f.Name, ft, depth));
				}
			}
		}

		// A game-script field whose type the object itself (another component) or an ancestor already carries refers to that one, as prefabs refer to their owner.
		private static object Owner(Component c, Type t)
		{
			if(IsStandIn(t) || !typeof(MonoBehaviour).IsAssignableFrom(t))
				return null;
			for(Transform tr = c.m_GameObject.m_Transform; !ReferenceEquals(tr, null); tr = tr.m_Parent)
			{
				foreach(Component other in tr.m_GameObject.m_Components)
				{
					if(!ReferenceEquals(other, c) && !other.m_Destroyed && t.IsInstanceOfType(other))
						return other;
				}
			}
			return null;
		}

		private static bool IsWired(FieldInfo f)
		{
			if(f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			if(f.IsDefined(typeof(HideInInspector), false))
				return false;
			if(!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
				return false;
			return !CodeSetFields.IsSetByCode(f);
		}

		private static bool IsFillable(Type t)
		{
			if(t == typeof(GameObject) || t == typeof(Transform) || t == typeof(AudioClip) || t == typeof(Font) || t == typeof(Material))
				return true;
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
		}

		private static bool IsNullSlot(object value)
		{
			return value == null || (value is Object && !Object.IsAlive((Object)value));
		}

		private static object Create(GameObject owner, string name, Type t, int depth)
		{
			if(t == typeof(AudioClip))
				return new AudioClip(name);
			if(t == typeof(Font) || t == typeof(Material))
			{
				Object asset = t == typeof(Font) ? new Font() : new Material();
				asset.name = name;
				return asset;
			}
			GameObject child = NewChild(owner, name);
			object value = child;
			if(t == typeof(Transform))
				value = child.m_Transform;
			else if(t != typeof(GameObject))
				value = Loop.AddComponent(child, t);
			if(depth + 1 < MaxDepth)
				Fill(child, depth + 1);
			return value;
		}
	}
}
