/*
 * Lets the player drag the main camera sideways along the battlefield. Drags move the camera only
 * while it sits between -fNear and the castle distance minus fFar. Once a drag carries it past
 * either edge, the next press starts a coroutine that slides it back inside, and all input is
 * ignored while that runs.
 */
using UnityEngine;
using System.Collections;

public class UI_ScrollScene : MonoBehaviour
{
    private Camera m_MainCamera;
    private float fFar = 3.7f;
    private float fNear = 0.9f;
    private bool bAutoScroll = false;

    void Start()
    {
        GameObject MainCamera = GameObject.FindWithTag("MainCamera");
        m_MainCamera = MainCamera.GetComponent<Camera>();
    }

    void OnPress(bool isDown)
    {
        if (bAutoScroll)
        {
            return;
        }

        if (m_MainCamera.transform.localPosition.x > (StaticPoint.pStageData.m_fCastleDis - fFar))
        {
            StartCoroutine(DesDis());
        }
        else if (m_MainCamera.transform.localPosition.x < -fNear)
        {
            StartCoroutine(AddDis());
        }
    }

    void OnDrag(Vector2 data)
    {
        if (bAutoScroll)
        {
            return;
        }

        if (m_MainCamera.transform.localPosition.x > (StaticPoint.pStageData.m_fCastleDis - fFar) ||
            m_MainCamera.transform.localPosition.x < -fNear)
        {
            return;
        }

        // Drag pixels are scaled by -0.012 so the scene follows the finger: a 100-pixel drag to
        // the right moves the camera 1.2 to the left.
        m_MainCamera.transform.Translate(data.x * -0.012f, 0, 0);
    }

    IEnumerator DesDis()
    {
        bAutoScroll = true;

        // Steps 0.028 per fixed update until x + 0.3 is back within the far limit. The camera ends
        // at least 0.3 inside the range, so the next drag is not blocked.
        while (m_MainCamera.transform.localPosition.x + 0.3f > (StaticPoint.pStageData.m_fCastleDis - fFar))
        {
            m_MainCamera.transform.Translate(-0.028f, 0, 0);
            yield return new WaitForFixedUpdate();
        }

        bAutoScroll = false;
    }

    IEnumerator AddDis()
    {
        bAutoScroll = true;

        // Mirror of DesDis for the near edge: it stops once x is at least 0.3 inside -fNear.
        while (m_MainCamera.transform.localPosition.x - 0.3f < -fNear)
        {
            m_MainCamera.transform.Translate(0.028f, 0, 0);
            yield return new WaitForFixedUpdate();
        }

        bAutoScroll = false;
    }
    
}
