// Stand-in for UnityEngine.Camera: an orthographic view of one world unit per screen pixel, centred on the camera.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Rays start this far behind the camera, so things level with it are in front.
		private const float RayStart = 1000f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Transform t = transform;
			Quaternion rot = t.rotation;
			Vector3 offset = new Vector3(position.x - Screen.width * 0.5f, position.y - Screen.height * 0.5f, -RayStart);
			return new Ray(t.position + rot * offset, rot * new Vector3(0f, 0f, 1f));
		}

		internal Vector3 WorldToScreen(Vector3 world)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (world - t.position);
			return new Vector3(local.x + Screen.width * 0.5f, local.y + Screen.height * 0.5f, local.z);
		}
	}
}
