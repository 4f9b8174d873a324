/*
 * Drives a tug-of-war mark from the balance of two groups near the tower. Every 0.5 s while the
 * game runs, it counts actors from GetSRangeCount and GetMRangeCount in the same x window, slides
 * S_Mark by the difference, ends the game when the mark reaches either edge, and sets bNextAtk so
 * Update fires one round of shots.
 */
using UnityEngine;
using System.Collections;

public class MAI_DefTower : MonoBehaviour 
{
    private Vector3 vStartPos;
    public GameObject S_Mark;

    public GameObject pM_Target;
    public GameObject pS_Target;

	private float fAtk = 1.00f;	
	
	private bool bNextAtk;

	void Start () 
    {
        StartCoroutine("UpdateAffect");
	}
	
	void InitData()
    {
        S_Mark.transform.localPosition = new Vector3(0.0f, S_Mark.transform.localPosition.y, S_Mark.transform.localPosition.z);
    }

	void Update () 
    {
        if(MainData.bIsGameRun && bNextAtk)
        {						
			if(pS_Target!=null)
			{
				vStartPos = new Vector3 (this.gameObject.transform.localPosition.x-0.65f, -0.8f, 0.3f);
				StaticPoint.pObjCreater.CreateDefTowerSfx (410001, -fAtk, this.gameObject, pS_Target, vStartPos);
			}
			
			if(pM_Target!=null)
			{
				vStartPos = new Vector3 (this.gameObject.transform.localPosition.x+0.65f, -0.8f, 0.3f);
				StaticPoint.pObjCreater.CreateDefTowerSfx (410001, -fAtk, this.gameObject, pM_Target, vStartPos);
			}	 

            bNextAtk = false;
        }
	}
		
	IEnumerator UpdateAffect()
    {
		int iM_Count=0, iS_Count=0;
		float fMove=0.0f;
        while (MainData.bIsGameRun)
        {
            yield return new WaitForSeconds(0.5f);
            pS_Target = null;
            // The window runs from 1.5 left to 1.6 right of the tower.
            iS_Count = StaticPoint.pObjData.GetSRangeCount(gameObject.transform.localPosition.x - 1.5f, gameObject.transform.localPosition.x + 1.6f);
			
            pM_Target = null;
			iM_Count = StaticPoint.pObjData.GetMRangeCount(gameObject.transform.localPosition.x - 1.5f, gameObject.transform.localPosition.x + 1.6f);
			
			
			// More M than S pushes the mark right: 3 M and 1 S move it by 2 × f_DefTowerMoveSpeed.
			fMove = (iM_Count - iS_Count) * MainData.f_DefTowerMoveSpeed;
			S_Mark.transform.Translate(fMove, 0.0f, 0.0f);
								
			// At x ≤ -8 the goal is marked and the battle is won; at x ≥ 8 it is lost.
			if(S_Mark.transform.localPosition.x <= -8.0f)
			{
				StaticPoint.pStageData.GetGoal();				
				StaticPoint.pSysMain.GameOver(true);
			} 
			else if (S_Mark.transform.localPosition.x >= 8.0f)
			{
				StaticPoint.pEndShow.bShowBtn = true;				
				StaticPoint.pSysMain.GameOver(false);
			}
				
			bNextAtk = true;
        } 
    }
}
