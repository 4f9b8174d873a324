/*
 * Loading overlay controlled by panel alpha. OpenPage shows a text and starts a 30-second timer
 * that reports a connection failure unless LeavePage stops it first.
 */
using LibUnity;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class P_Loading : MonoBehaviour 
{
	public UILabel pLbSrc;
	public UISprite pSBg;
	void Awake()
	{
		StaticPoint.pLoading = this;	
	}
	
	void Start()
	{	

	}
	
	public void OpenPage(int iStrID)
	{
		gameObject.GetComponent<UIPanel>().alpha = 1;
		ToolKit.SetStrByID(iStrID,pLbSrc);
		StartCoroutine(WaitConnect());
	}

	IEnumerator WaitConnect()
	{
		yield return new WaitForSeconds(30);		
		StaticPoint.pTip.TipConnectFail();
	}
	
	public void LeavePage()
	{
		StopAllCoroutines();
		// Stopping coroutines here cancels the pending connection-failure tip.
		gameObject.GetComponent<UIPanel>().alpha = 0;
	}

	public void DebugStr(string pStr)
	{
		pLbSrc.text = pStr;
	}

	public void SetAlpha(float fValue)
	{
		gameObject.GetComponent<UIPanel>().alpha = fValue;
	}
}
