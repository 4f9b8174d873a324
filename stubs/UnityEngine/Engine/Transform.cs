// Stand-in for UnityEngine.Transform: position, rotation and scale in a parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		internal Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.PointToWorld(m_LocalPosition); }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.PointToLocal(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : Quaternion.Mul(m_Parent.rotation, m_LocalRotation); }
			internal set { m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Mul(Quaternion.Inverse(m_Parent.rotation), value); }
		}

		internal Vector3 lossyScale
		{
			get
			{
				// The local scales are only multiplied axis by axis, with parent rotations left
				// out, whereas Unity derives lossyScale from the full world matrix.
				Vector3 s = m_LocalScale;
				for(Transform t = m_Parent; !ReferenceEquals(t, null); t = t.m_Parent)
					s = Vector3.Scale(s, t.m_LocalScale);
				return s;
			}
		}

		// Setting the parent keeps the world position, rotation and (axis by axis) scale.
		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform newParent, bool keepWorld)
		{
			if(ReferenceEquals(newParent, m_Parent))
				return;
			for(Transform p = newParent; !ReferenceEquals(p, null); p = p.m_Parent)
			{
				if(ReferenceEquals(p, this))
					return;
			}
			bool wasActive = Loop.IsActive(m_GameObject);
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if(!ReferenceEquals(m_Parent, null))
				m_Parent.m_Children.Remove(this);
			m_Parent = newParent;
			if(newParent != null)
				newParent.m_Children.Add(this);
			if(keepWorld)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = ReferenceEquals(m_Parent, null) ? Vector3.one : m_Parent.lossyScale;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			else
			{
				// Local position, rotation and scale are reset to zero, identity and one here,
				// unlike Unity's SetParent(parent, false), which leaves the local values as they
				// were.
				m_LocalPosition = Vector3.zero;
				m_LocalRotation = Quaternion.identity;
				m_LocalScale = Vector3.one;
			}
			Loop.ActivityChanged(m_GameObject, wasActive);
		}

		// Moves along the object's own axes (Space.Self).
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		// Turns about the object's own axes (Space.Self), angles in degrees.
		public void Rotate(Vector3 eulerAngles)
		{
			m_LocalRotation = Quaternion.Mul(m_LocalRotation, Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		// A point in this transform's local space, in world space.
		internal Vector3 PointToWorld(Vector3 p)
		{
			Vector3 v = m_LocalRotation * Vector3.Scale(p, m_LocalScale) + m_LocalPosition;
			return ReferenceEquals(m_Parent, null) ? v : m_Parent.PointToWorld(v);
		}

		// A world point, in this transform's local space.
		internal Vector3 PointToLocal(Vector3 w)
		{
			Vector3 v = ReferenceEquals(m_Parent, null) ? w : m_Parent.PointToLocal(w);
			v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		private static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}
	}
}
