// Stand-in for UnityEngine.Collider, Plane, Ray and RaycastHit: a collider is only an on/off switch for taps; the geometry is plain maths.
namespace UnityEngine
{
	public class Collider : Component
	{
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}

	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		internal Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			float len = direction.magnitude;
			m_Direction = len == 0f ? direction : direction * (1f / len);
		}

		internal Vector3 origin
		{
			get { return m_Origin; }
		}

		internal Vector3 direction
		{
			get { return m_Direction; }
		}

		public Vector3 GetPoint(float distance)
		{
			return m_Origin + m_Direction * distance;
		}
	}

	public struct Plane
	{
		private Vector3 m_Normal;
		private float m_Distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			float len = inNormal.magnitude;
			m_Normal = len == 0f ? inNormal : inNormal * (1f / len);
			m_Distance = -Dot(m_Normal, inPoint);
		}

		// True when the ray meets the plane in front of its origin; enter is the distance along the ray.
		public bool Raycast(Ray ray, out float enter)
		{
			float denom = Dot(ray.direction, m_Normal);
			float num = -Dot(ray.origin, m_Normal) - m_Distance;
			if(denom > -1e-6f && denom < 1e-6f)
			{
				enter = 0f;
				return false;
			}
			enter = num / denom;
			return enter > 0f;
		}

		private static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}

	public struct RaycastHit
	{
		private Vector3 m_Point;

		internal RaycastHit(Vector3 point)
		{
			m_Point = point;
		}

		public Vector3 point
		{
			get { return m_Point; }
		}
	}
}
