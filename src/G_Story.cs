/*
 * Stage story page. Start sets the labels and loads the stage illustration from an asset bundle.
 * OpenPage makes the page visible, shows the tap prompt, clears object data and creates the stage
 * score panel. A tap is accepted only once the prompt is showing; it opens the score page and
 * destroys this one.
 */
using UnityEngine;
using System.Collections;

public class G_Story : MonoBehaviour
{
    public UITexture Tex_Stroy;

    public UILabel   pLbStory;
    public UILabel   pLbTap;

    void Start()
    {
        StartCoroutine(CreateStory());
        ToolKit.SetStrByID(566,pLbTap);
        // Story text IDs are 90000 plus the stage ID, so stage 12 uses 90012.
        ToolKit.SetStrByID(90000 + MainData.iNowStageID, pLbStory);
        pLbTap.gameObject.SetActive(false);
    }

    public void OpenPage()
    {
        this.GetComponent<UIWidget>().alpha = 1;
        pLbTap.gameObject.SetActive(true);
        StaticPoint.pObjData.ClearAll();
        StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_StageScore");
    }

    void OnClick()
    {
        if (!pLbTap.gameObject.activeSelf)
        {
            return;
        }

        StaticPoint.pStageScore.OpenPage();
        Destroy(this.gameObject);
        Resources.UnloadUnusedAssets();
    }
    IEnumerator CreateStory()
    {
        // The stage ID is padded to three digits, so stage 12 loads story_012.assetbundle.
        string sPath = StaticPoint.PathURL + string.Format("Story/story_{0:000}.assetbundle", MainData.iNowStageID);

        WWW Bundle = WWW.LoadFromCacheOrDownload(sPath, 1);

        yield return Bundle;
        if (Bundle.assetBundle == null)
            yield break;
        string pStrFile = string.Format("story_{0:000}", MainData.iNowStageID);

        Tex_Stroy.mainTexture = Bundle.assetBundle.Load(pStrFile) as Texture2D;
       
        // Unload(false) frees the bundle but keeps the texture already loaded from it.
        Bundle.assetBundle.Unload(false);

        
    }
}
