// Stand-in for UnityEngine.GameObject: a named, tagged node holding components, active or not.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_InScene;			// false for prefab templates and other detached objects
		internal bool m_Placeholder;		// made by the stand-in in place of an authored object
		internal bool m_DontDestroy;
		internal string m_PrefabKey;		// templates only: the prefab registry key to build copies from
		private string m_Tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			m_InScene = inScene;
			if(inScene)
				Loop.Register(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public Collider collider
		{
			get { return (Collider)Loop.GetComponent(this, typeof(Collider), true); }
		}

		public void SetActive(bool value)
		{
			Loop.SetActive(this, value);
		}

		public T GetComponent<T>()
		{
			return (T)(object)Loop.GetComponent(this, typeof(T), true);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)Loop.GetComponentInChildren(this, typeof(T));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Loop.AddComponent(this, typeof(T));
		}

		public static GameObject FindWithTag(string tag)
		{
			return Loop.FindWithTag(tag);
		}
	}
}
