/*
 * Lets the player drag a target object straight down, and starts the card show when it is let go
 * far enough down. OnPress opens a drag on the first touch and judges the release. OnDrag moves
 * the target along its own vertical axis. Once bStartShow is set, both ignore all input.
 */
using UnityEngine;

public class Btn_DrawPull : MonoBehaviour {
    public P_DrawShow pDrawShow;
    public Transform m_Target;
    /// <summary>
    /// Set when the show starts; from then on, presses and drags are ignored.
    /// </summary>
    public bool bStartShow;
    public float momentumAmount = 35f;
    Plane mPlane;
    Vector3 mLastPos;
    Vector3 mMomentum = Vector3.zero;
    int mTouchID;
    bool mPressed = false;
    bool mStarted = false;

    void OnPress(bool pressed) {
        if (bStartShow)
            return;

        if (enabled && NGUITools.GetActive(m_Target.gameObject)) {
            if (pressed) {
                // Only the first touch opens a drag; mTouchID makes events from any other touch be
                // ignored.
                if (!mPressed) {
                    mTouchID = UICamera.currentTouchID;
                    mPressed = true;
                    mStarted = false;
                    CancelMovement();
                    CancelSpring();

                    Transform trans = UICamera.currentCamera.transform;
                    // The drag plane faces the camera and passes through the touched point, so the
                    // screen rays in OnDrag meet it at a matching depth.
                    mPlane = new Plane(trans.rotation * Vector3.back, UICamera.lastHit.point);
                }
            } else if (mPressed && mTouchID == UICamera.currentTouchID) {
                mPressed = false;

                // A release below -150 in local y starts the show. For example, -180 starts it,
                // while -120 springs the target back to the origin.
                if (m_Target.localPosition.y < -150f) {
                    bStartShow = true;
                    pDrawShow.StartCardShow();
                } else {
                    SpringPosition.Begin(m_Target.gameObject, new Vector3(0, 0), 10f);
                }
            }
        }
    }

    void OnDrag(Vector2 delta) {
        if (bStartShow)
            return;

        if (mPressed && mTouchID == UICamera.currentTouchID &&
            enabled && NGUITools.GetActive(gameObject)) {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0f;
            Vector3 currentPos = Vector3.zero;

            if (mPlane.Raycast(ray, out dist)) {
                currentPos = ray.GetPoint(dist);
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;

                // The first drag event only records mLastPos, because the stored position is left
                // over from an earlier drag; its offset is set to zero.
                if (!mStarted) {
                    mStarted = true;
                    offset = Vector3.zero;
                }

                if (offset.x != 0f || offset.y != 0f) {
                    // Upward motion is dropped. The offset is then moved into the target's local
                    // space, everything but its y part is cleared, and it is turned back into
                    // world space, so the target only slides down its own y axis.
                    if (offset.y > 0) offset.y = 0;
                    offset = m_Target.InverseTransformDirection(offset);
                    offset.Scale(new Vector3(0f, 1f, 0f));
                    offset = m_Target.TransformDirection(offset);
                }
                // Adjust the momentum
                mMomentum = Vector3.Lerp(mMomentum, mMomentum +
                    offset * (0.01f * momentumAmount), 0.67f);

                // Move the target
                Move(offset);
            }
        }
    }

    // Apply the position change
    void Move(Vector3 worldDelta) {
        m_Target.position += worldDelta;
    }

    public void CancelMovement() {
        mMomentum = Vector3.zero;
    }
    public void CancelSpring() {
        SpringPosition mSp = m_Target.GetComponent<SpringPosition>();

        if (mSp != null) {
            mSp.enabled = false;
        }
    }
}
