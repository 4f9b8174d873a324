/*
 * Moves game objects along parabolic arcs for knockback and projectile flight, picks hero icon
 * background sprite names by quality, and applies a language-specific font and material to NGUI
 * labels before setting their text. The arc methods set the position for one elapsed time, so
 * callers step fPastTime to animate. The label methods read the static font and material fields,
 * which must be assigned beforehand.
 */
using UnityEngine;

public class ToolKit
{
	public static Font m_FontCht;
	public static Material m_MaterialCht;

	public static Font m_FontEng;
	public static Material m_MaterialEng;
	
	/// <summary>
	/// The x position advances linearly by fTotalDis over fTotalTime, which must be nonzero. The y
	/// position rises and returns to StartPos.y when fPastTime equals fTotalTime, peaking at
	/// fTotalDis*tan/4 halfway: with distance 100, time 1 and 45°, y is 25 higher at 0.5. EnemyArmy
	/// objects arc upward, and every other tag dips downward.
	/// </summary>
	public static void Repel(GameObject TargetObj, Vector3 StartPos, float fTotalDis, float fTotalTime, float fPastTime)
	{
		float fRad;
		
		//處理角度
		if(TargetObj.tag=="EnemyArmy")//敵方部隊
		{
			fRad =45 * 0.017453292f;
		}
		else//我方部隊
		{
			fRad =-45 * 0.017453292f;	
		}
		
		//計算新的座標
		float resultX = fTotalDis / fTotalTime * fPastTime + StartPos.x;
		float resultY = fTotalDis / fTotalTime * Mathf.Tan(fRad) * fPastTime - fTotalDis * Mathf.Tan(fRad) / (fTotalTime * fTotalTime) * (fPastTime * fPastTime) + StartPos.y;
		
		TargetObj.transform.localPosition=new Vector3(resultX,resultY,StartPos.z);
	}
	
	/// <summary>
	/// Uses the same arc as Repel, but takes the angle in degrees from the caller.
	/// </summary>
	public static void Shoot_Fly(GameObject TargetObj, Vector3 StartPos, float fTotalDis, float fTotalTime, float fPastTime, float fDeg)
	{	
		//角度換算
		fDeg*=0.017453292f;
		//計算新的座標
		float resultX = fTotalDis / fTotalTime * fPastTime + StartPos.x;
		float resultY = fTotalDis / fTotalTime * Mathf.Tan(fDeg) * fPastTime - fTotalDis * Mathf.Tan(fDeg) / (fTotalTime * fTotalTime) * (fPastTime * fPastTime) + StartPos.y;
		
		TargetObj.transform.localPosition=new Vector3(resultX,resultY,StartPos.z);
				
	}
	
	public static string GetHeroIconBgName(int iHeroID , int iQuality)
	{
		// A non-positive hero ID takes precedence over any quality.
		if(iHeroID<=0)
			return "ui_atlas_hero_speace";
		
		if(iQuality>=2 && iQuality<=3)
			return "i_Level_03";
		if(iQuality>=4 && iQuality<=6)
			return "i_Level_02";
		if(iQuality>=7 && iQuality<=9)
			return "i_Level_04";
		if(iQuality>=10)
			return "i_Level_05";
		
		// Reached for quality below 2, including 0 and negative values.
		return "i_Level_01";
	}

    public static void SetStrByID(int iGUID,UILabel pLable)
    {
		if(!pLable)
			return;
		
		if(Setting.m_Language == LanguageType.en_us)
		{
			pLable.trueTypeFont = m_FontEng;
			pLable.material = m_MaterialEng;
		}
		else if(Setting.m_Language == LanguageType.zh_tw)
		{
			pLable.trueTypeFont = m_FontCht;
			pLable.material = m_MaterialCht;
		}
		
        pLable.text = DBFData.m_DBFString.GetSting(iGUID) ;
    }
    public static void SetStrByStr(string pStr, UILabel pLable)
    {
		if(!pLable)
			return;
		
		if(Setting.m_Language == LanguageType.en_us)
		{
			pLable.trueTypeFont = m_FontEng;
			pLable.material = m_MaterialEng;
		}
		else if(Setting.m_Language == LanguageType.zh_tw)
		{
			pLable.trueTypeFont = m_FontCht;
			pLable.material = m_MaterialCht;
		}
		
        pLable.text = pStr;
    }
}
