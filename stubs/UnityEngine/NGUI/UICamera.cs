// Stand-in for NGUI's UICamera: the statics that describe the touch being handled (set by Host.Click and Host.Drag).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -1;
	public static RaycastHit lastHit;

	internal static void ResetStatics()
	{
		currentCamera = null;
		currentTouch = null;
		currentTouchID = -1;
		lastHit = new RaycastHit();
	}
}
