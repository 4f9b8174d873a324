/*
 * Shows a one-shot speech bubble. StartShow picks a portrait and text and sizes the background to
 * the label. The bubble then plays its animation and destroys itself once the animation stops.
 */
using UnityEngine;
using System.Collections;

public class G_HelfTalk 
	: MonoBehaviour
{
	public UISprite     pSHelf;
	public UILabel      pLbTalk;
	public UISprite     pSBg;

    public Animation    pAnime;
    
	public void StartShow(int iID, int iTalkID)
    {
        // Talk ID 0 shows the hero portrait with the name of that actor's skill. Any other ID
        // shows the dialogue sprite for iID with string iTalkID and wider side padding.
        if (iTalkID == 0)
        {
            pSHelf.spriteName = DBFData.m_DBFHero.GetHelf(iID);

            ToolKit.SetStrByID( DBFData.m_DBFSkill.GetObjName( StaticPoint.pActor.GetActor(iID).m_iSkillID ), pLbTalk);
            pSBg.height = pLbTalk.height + 105;
            pSBg.width  = pLbTalk.width  + 50;
        }
        else
        {
            pSHelf.spriteName = string.Format("ui_atlas_dialogue_{0}", iID);

            ToolKit.SetStrByID(iTalkID, pLbTalk);
            pSBg.height = pLbTalk.height + 105;
            pSBg.width  = pLbTalk.width  + 235;
        }

        StartCoroutine("HelfShow");
    }

    IEnumerator HelfShow()
    {
        pAnime.Play();
        while (pAnime.isPlaying)
        {
            // Polls once per frame until the animation finishes, then removes the whole bubble
            // object.
            yield return new WaitForEndOfFrame();
        }
        Destroy(this.gameObject);
    }
}
