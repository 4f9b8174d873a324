// Stand-in for UnityEngine.Object: the base of every engine object, with the engine's "fake null" (a destroyed object equals null and tests false).
namespace UnityEngine
{
	public class Object
	{
		private string m_Name = string.Empty;
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value ?? string.Empty; }
		}

		internal static bool IsAlive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.m_Destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = IsAlive(a);
			bool bLive = IsAlive(b);
			if(!aLive || !bLive)
				return aLive == bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if(other != null && !(other is Object))
				return false;
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		internal Object CloneShallow()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_Destroyed = false;
			return copy;
		}

		// Takes effect at the end of the frame: the object stays usable until then.
		public static void Destroy(Object obj)
		{
			Loop.Destroy(obj);
		}

		public static Object Instantiate(Object original)
		{
			return Loop.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Loop.Instantiate(original, true, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Loop.DontDestroyOnLoad(target);
		}
	}
}
