/*
 * Sets up a tutorial panel whose single button closes it and shows text iSrcID.
 */
using UnityEngine;

public class P_Novice_Normal : MonoBehaviour
{
    public int iSrcID;
    public UILabel pSrc;
    public GameObject pBtn;

    void Start()
    {
        pBtn.AddComponent<Btn_CloseMyself>().pTarget = gameObject;

		// The button may lack a UI_BtnStage, so the Easy background is set only when one is there.
		if(pBtn.GetComponent<UI_BtnStage>() != null)
		{
			pBtn.GetComponent<UI_BtnStage>().SetBg((int)eBg.Easy);
		}
		
        ToolKit.SetStrByID(iSrcID, pSrc);
    }
}
