/*
 * Toggles an item tray. Opening refreshes the items and spreads them out in a grid. Closing
 * collapses them to one spot, where Update hides them. IsOut records which state is shown.
 */
using UnityEngine;

public class Btn_ItemControl : MonoBehaviour {

    public GameObject[] pObjItem = new GameObject[7];
    public GameObject pG_Item;
    public UIGrid pItemGrid;
    public GameObject pDiamon;

    public GameObject pSArrow;

    bool IsOut = false;
   
    void Start() {
        pDiamon.SetActive(false);
    }

    void Update() {
        if (IsOut) {
            return;
        }

        // While the tray is closed the grid has zero cell width, so the items sit at x 0 and are
        // hidden here every frame.
        for (int i = 0; i < 7; i++) {
            if (pObjItem[i]) {
                if (pObjItem[i].transform.localPosition.x == 0f) {
                    pObjItem[i].SetActive(false);
                }
            }
        }
    }

    void OnClick() {
        if (IsOut) {
            CloseList();
            return;
        }
        
        if(!IsOut) {
            OpenList();
        }
    }

    public void CloseList() {
        // Each call flips IsOut, so CloseList and OpenList must alternate to keep the arrow
        // direction and the state matched.
        IsOut = !IsOut;
        pSArrow.transform.Rotate(0, 0, 180f);
        pDiamon.SetActive(false);
        pItemGrid.cellWidth = 0f;
        pItemGrid.Reposition();
    }

    public void OpenList() {
        IsOut = !IsOut;
        pSArrow.transform.Rotate(0, 0, -180f);
        StaticPoint.pItem.RefreshItem();
        pG_Item.SetActive(true);
        pDiamon.SetActive(true);
        // A non-zero negative width spreads the items 90 units apart instead of stacking them at x
        // 0.
        pItemGrid.cellWidth = -90f;
        pItemGrid.Reposition();
    }
}
