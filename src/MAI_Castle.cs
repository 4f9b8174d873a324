/*
 * Runs the castle's health bar, hit effects and destruction. HitMe adds a value to the current HP
 * and resizes the bar. Update watches for HP at or below zero, then starts a shake and a
 * three-step explosion that ends with GameOver(true). fHP is the maximum, and fNowHP starts from
 * it in Start.
 */
using UnityEngine;
using System.Collections;

public class MAI_Castle : MonoBehaviour
{
    private GameObject GObj_Hit;
    private GameObject GObj_SkillHit;
    public tk2dSlicedSprite pObjMyBlood;
    public tk2dSpriteAnimator[] pBoom = new tk2dSpriteAnimator[3];

    public float fHP;
    private float fNowHP;

    /// <summary>
    /// Latches the end so the goal, shake and explosion start once.
    /// </summary>
    private bool bIsEnd;

    void Start()
    {
        fNowHP = fHP;
    }

	void Update () 
    {
        if (fNowHP <= 0.0f && !bIsEnd)
        {
            if (StaticPoint.pStageData.m_iMod == 1)
            {
                StaticPoint.pStageData.GetGoal();
            }
            StartCoroutine(BoomMove());
            StartCoroutine(Boom());
			bIsEnd = true;
        }
	}

    public void HitMe(float fValue, string sSfxName)
    {
        fNowHP += fValue;
        // The bar is 230 wide at full HP and scales with the ratio: fHP 1000 and fNowHP 250 give
        // 57.5; a negative ratio clamps to 0.
        float fCutWidth = 230 * (fNowHP / fHP);
        if(fCutWidth < 0.0f)
        {
            pObjMyBlood.dimensions = new Vector2 (0, 26);
        } else {
            pObjMyBlood.dimensions = new Vector2 (fCutWidth, 26);
        }

        // A new effect is made only while none is held; a destroyed effect compares equal to null
        // in Unity, so a hit after it ends makes another. Plain hits and named skill hits keep
        // separate slots.
        if (GObj_Hit == null && sSfxName == null)
        {
            GObj_Hit = StaticPoint.pObjCreater.CreateHit(this.gameObject, "SpriteAnimation_e_004");
        }
        if(GObj_SkillHit == null && sSfxName != null)
        {
            GObj_SkillHit = StaticPoint.pObjCreater.CreateHit(this.gameObject, sSfxName);
        }

        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.CastleHit, 0.8f, 1);
    }



    IEnumerator Boom()
    {
        int iIndex = 0;
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.CastleBoom, 1.0f, 1);
        while (iIndex < 3)
        {
            pBoom[iIndex].gameObject.SetActive(true);
            pBoom[iIndex].GetComponent<tk2dSpriteAnimator>().Library = StaticPoint.pSysMain.Sfx["SpriteAnimation_e_057"];
            pBoom[iIndex].Play();
            yield return new WaitForSeconds(0.1f);
            iIndex++;
        }
        yield return new WaitForSeconds(1.0f);
        StaticPoint.pSysMain.GameOver(true);
    }

    IEnumerator BoomMove()
    {
        bool bIsLeft = true;
        float fPosX = gameObject.transform.localPosition.x;
        // Steps 0.025 per fixed update, turning past 0.05 either side of the start x, until the
        // time scale drops to 0.
        while (Time.timeScale > 0.0f)
        {
            if(bIsLeft)
            {
                gameObject.transform.Translate(new Vector3(0.025f, 0.0f, 0.0f));
                if (gameObject.transform.localPosition.x > (fPosX + 0.05f))
                {
                    bIsLeft = false;
                }
            }
            else
            {
                gameObject.transform.Translate(new Vector3(-0.025f, 0.0f, 0.0f));
                if (gameObject.transform.localPosition.x < (fPosX - 0.05f))
                {
                    bIsLeft = true;
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }
}
