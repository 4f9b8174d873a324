/*
 * Plays the opening story: it downloads the story bundle, shows its G_Story object and runs five
 * captions in turn, then starts the first fight. The caption coroutine runs whether or not the
 * bundle loaded, so the fight always follows.
 */
using UnityEngine;
using System.Collections;

public class P_OpenAnime : MonoBehaviour
{
    /// <summary>
    /// AnimeSrc reads indexes 0 to 4, so the array needs at least five entries.
    /// </summary>
    public int[] iSrcID = new int[5]; 

    public GameObject pOpenStory;
    public GameObject Anchor_Center;

    public UILabel pSrc;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(OpenAnimeShow());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator OpenAnimeShow()
    {
        // iStoryVer is the cache version: a cached bundle with the same version is reused,
        // otherwise the bundle is downloaded again.
        WWW Bundle = WWW.LoadFromCacheOrDownload(StaticPoint.PathURL + "Story.assetbundle", StaticPoint.iStoryVer);

        yield return Bundle;
        // A failed download gives no bundle: the texts still run and lead to the first fight.
        if (Bundle.assetBundle == null)
        {
            StartCoroutine(AnimeSrc());
            yield break;
        }

        pOpenStory = Instantiate(Bundle.assetBundle.Load("G_Story")) as GameObject;
        NGUITools.AddChild(Anchor_Center, pOpenStory);

        // Unload(false) frees the bundle data but keeps the story object already created from it.
        Bundle.assetBundle.Unload(false);


        pOpenStory.GetComponent<G_OpenStory>().StartOpenShow();

        StartCoroutine(AnimeSrc());
    }

    IEnumerator AnimeSrc()
    {
        // Captions stay 2.5, 3.2, 3, 3 and 3.5 seconds, so the fight scene starts loading about
        // 15.2 seconds after the first caption.
        ToolKit.SetStrByID(iSrcID[0], pSrc);
        yield return new WaitForSeconds(2.5f);

        ToolKit.SetStrByID(iSrcID[1], pSrc);
        yield return new WaitForSeconds(3.2f);

        ToolKit.SetStrByID(iSrcID[2], pSrc);
        yield return new WaitForSeconds(3f);

        ToolKit.SetStrByID(iSrcID[3], pSrc);
        yield return new WaitForSeconds(3f);

        ToolKit.SetStrByID(iSrcID[4], pSrc);
        yield return new WaitForSeconds(3.5f);

        // Stage and difficulty are set before the load so they are in place when S_Fight starts.
        MainData.iNowStageID = 1;
        MainData.pDifficulty = eStageDifficulty.Normal;

        Resources.UnloadUnusedAssets();
        Application.LoadLevelAsync("S_Fight");

    }
}
