// Stand-in for NGUI's UICamera touch handling (internal): which object takes a tap, the UICamera statics during it, and the messages sent.
using System.Reflection;

namespace UnityEngine
{
	internal static class Taps
	{
		private static GameObject s_DetachedCamera;

		// A disabled collider, UIButton or UIImageButton turns taps off.
		internal static bool TakesTouch(GameObject go)
		{
			if(go == null)
				return false;
			Collider col = (Collider)Loop.FindComponent(go, typeof(Collider));
			if(col != null && !col.enabled)
				return false;
			UIButton button = (UIButton)Loop.FindComponent(go, typeof(UIButton));
			if(button != null && !button.isEnabled)
				return false;
			UIImageButton imageButton = (UIImageButton)Loop.FindComponent(go, typeof(UIImageButton));
			if(imageButton != null && !imageButton.isEnabled)
				return false;
			return true;
		}

		internal static void BeginTouch(GameObject go)
		{
			Camera cam = TouchCamera();
			Vector3 world = go.m_Transform.position;
			UICamera.currentCamera = cam;
			UICamera.currentTouchID = -1;
			UICamera.currentTouch = new UICamera.MouseOrTouch();
			Vector3 screen = cam.WorldToScreen(world);
			UICamera.currentTouch.pos = new Vector2(screen.x, screen.y);
			UICamera.lastHit = new RaycastHit(world);
		}

		// The first active camera not tagged MainCamera, else any active one, else one kept outside the scene.
		private static Camera TouchCamera()
		{
			Camera any = null;
			foreach(GameObject go in Loop.s_Objects)
			{
				if(!Loop.IsActive(go))
					continue;
				Camera c = (Camera)Loop.FindComponent(go, typeof(Camera));
				if(c == null)
					continue;
				if(go.tag != "MainCamera")
					return c;
				if(any == null)
					any = c;
			}
			if(any != null)
				return any;
			if(s_DetachedCamera == null)
			{
				s_DetachedCamera = new GameObject("UICamera", false);
				Loop.AddComponent(s_DetachedCamera, typeof(Camera));
			}
			return (Camera)Loop.FindComponent(s_DetachedCamera, typeof(Camera));
		}

		// Like SendMessage: every script on the object, enabled or not; a message other than the touch ones takes no argument.
		internal static void SendToAll(GameObject go, string message, object arg)
		{
			foreach(Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if(mb == null || mb.m_Destroyed)
					continue;
				Loop.Messages m = Loop.MessagesOf(mb.GetType());
				MethodInfo mi = message == "OnClick" ? m.OnClick : message == "OnPress" ? m.OnPress : message == "OnDrag" ? m.OnDrag : Loop.FindMethod(mb.GetType(), message, System.Type.EmptyTypes);
				if(mi != null)
					Loop.Send(mb, mi, arg == null ? null : new object[] { arg });
			}
		}
	}
}
