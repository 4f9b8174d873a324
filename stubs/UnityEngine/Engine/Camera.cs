// Stand-in for UnityEngine.Camera: an orthographic view centred on the camera, orthographicSize world units from its centre to the top edge (by default one world unit per screen pixel).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Rays start this far behind the camera, so things level with it are in front.
		private const float RayStart = 1000f;

		public float orthographicSize = Screen.height * 0.5f;

		// Screen pixels per world unit.
		internal float PixelsPerUnit
		{
			get { return Screen.height * 0.5f / orthographicSize; }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Quaternion rot = t.rotation;
			Vector3 offset = new Vector3((position.x - Screen.width * 0.5f) / PixelsPerUnit, (position.y - Screen.height * 0.5f) / PixelsPerUnit, -RayStart);
			return new Ray(t.position + rot * offset, rot * new Vector3(0f, 0f, 1f));
		}

		internal Vector3 WorldToScreen(Vector3 world)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (world - t.position);
			return new Vector3(local.x * PixelsPerUnit + Screen.width * 0.5f, local.y * PixelsPerUnit + Screen.height * 0.5f, local.z);
		}
	}
}
