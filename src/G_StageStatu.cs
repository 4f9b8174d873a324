/*
 * Shows a stage's result badges. InitStatu sets the three stars and the challenge and iron icons
 * to white or grey, and hides all five light effects. ShowStarNext, ShowChallenge and ShowIron
 * then light them one by one. Lights 0 to 2 belong to the stars, 3 to challenge and 4 to iron.
 */
using UnityEngine;

public class G_StageStatu : MonoBehaviour
{
    public UISprite[] pSStar = new UISprite[3];
    public UISpriteAnimation[] pLight = new UISpriteAnimation[5];

    public UISprite pSChallenge;
    public UISprite pSIron;

    /// <summary>
    /// Index of the next star to light. InitStatu resets it to 0 and ShowStarNext advances it, so
    /// ShowStarNext expects at most three calls per InitStatu.
    /// </summary>
    int iStarIndex = 0;

    public void InitStatu(int iStar, bool bChallenge, bool bIron)
    {
        iStarIndex = 0;

        for (int i = 0; i < 3; i++)
        {
            if (i < iStar)
            {
                pSStar[i].color = Color.white;
            }
            else
            {
                pSStar[i].color = Color.gray;
            }
        }

        if (bChallenge)
        {
            pSChallenge.color = Color.white;
        }
        else
        {
            pSChallenge.color = Color.gray;
        }

        if (bIron)
        {
            pSIron.color = Color.white;
        }
        else
        {
            pSIron.color = Color.gray;
        }

        for (int i = 0; i < 5; i++)
        {
            pLight[i].gameObject.SetActive(false);
        }
    }

    public void ShowStarNext()
    {
        // Reset restarts the light's sprite animation from its first frame.
        pLight[iStarIndex].gameObject.SetActive(true);
        pLight[iStarIndex].Reset(); 

        pSStar[iStarIndex].color = Color.white;
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.ShowStar, 1, 1);
        iStarIndex++;
    }

    public void ShowChallenge()
    {
        pLight[3].gameObject.SetActive(true);
        pLight[3].Reset(); 
        pSChallenge.color = Color.white;
    }

    public void ShowIron()
    {
        pLight[4].gameObject.SetActive(true);
        pLight[4].Reset(); 
        pSIron.color = Color.white;
    }
}
