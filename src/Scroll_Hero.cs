/*
 * Shows the player's heroes as a horizontal strip of icons under G_Icon, placed 110 units apart,
 * that snaps to the nearest icon after a release. Update hides icons outside a fixed window and
 * shrinks them the farther they are from the centre. The icon the strip settles on is passed to
 * the hero info panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scroll_Hero : MonoBehaviour {
    public GameObject G_Icon;

    int iTotal;
    int iNowIndex;
    List<GameObject> ObjIcon = new List<GameObject>();

    #region Box Hide/Show
    float MAX_Left = -1.23f;
    float MAX_Center = -0.1f;
    float MAX_Right = 1.13f;
    #endregion

    #region Core
    void Update() {
        foreach (GameObject pIcon in ObjIcon) {
            if (pIcon.transform.position.x < MAX_Left || pIcon.transform.position.x > MAX_Right) {
                pIcon.SetActive(false);
            }
            else {
                pIcon.SetActive(true);

                // Scale falls off linearly with distance from the centre. At x = 1.13 it is 1 -
                // 1.23 / 1.5, about 0.18.
                float fScale = 1.0f - (Mathf.Abs((pIcon.transform.position.x - MAX_Center)) / 1.5f);
                pIcon.transform.localScale = new Vector3(fScale, fScale, 1.0f);
            }
        }
    }

    void OnPress(bool pressed) {
        if (!pressed) {
            StartCoroutine(WaitForUpdate());
        }
    }

    IEnumerator WaitForUpdate() {
        yield return new WaitForSeconds(0.25f);

        UpdateCenter();
    }

    private void UpdateCenter() {
        // The strip's offset, counted in icon widths, gives the centred index. For example, x =
        // -250 rounds to -2, so the index is 2. A positive gap means the strip sits right of the
        // first icon, so the index is 0. Indices past the last icon are clamped.
        int iGap = Mathf.RoundToInt(G_Icon.transform.localPosition.x / 110);

        iNowIndex = Mathf.Abs(iGap);
        if (iGap > 0) {
            iNowIndex = 0;
        }
        else if (iNowIndex > iTotal-1) {
            iNowIndex = iTotal-1;
        }

        #region Hero Info set
        // With no hero icons iTotal is 0, so no hero is shown.
        if (StaticPoint.pHeroInfo && iTotal > 0) {
            StaticPoint.pHeroInfo.SetID(ObjIcon[iNowIndex].GetComponent<G_HeroIcon>().iGUID);
        }
        #endregion

        // Springs the strip so the chosen icon sits at the origin; for example, index 2 moves it
        // to -220.
        SpringPosition.Begin(G_Icon, new Vector3(iNowIndex * -110, 0, 0), 10f);
    }

    public bool AddHeroIcon() {
        // Icons are laid out in the order HeroInfo enumerates, and ObjIcon keeps that order, so an
        // index maps back to its hero. Colliders and buttons are switched off, so the icons only
        // display.
        iTotal = 0;
        foreach (KeyValuePair<int, C_Hero> kvp in PlayerData.HeroInfo) {
            iTotal++;
            GameObject pObj = StaticPoint.pUITool.CreateUI(G_Icon, "Ui/Prefab/Btn_Hero");
            pObj.transform.localPosition = new Vector3((110 * (iTotal-1)), 0, 0);
            pObj.transform.localScale = new Vector3(0.3f, 0.3f, 1);  
            pObj.collider.enabled = false;
            pObj.GetComponent<UIButton>().disabledColor = Color.white;
            pObj.GetComponent<UIButton>().isEnabled = false;

            pObj.GetComponent<G_HeroIcon>().Refresh(kvp.Key);
            ObjIcon.Add(pObj);
        }

        UpdateCenter();
        return true;
    }
    #endregion
}
