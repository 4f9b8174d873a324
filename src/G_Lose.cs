/*
 * Loss screen. ShowLose scatters 88 line sprites over the black panel and shows or hides the
 * button group. Clicking the screen returns to the main scene only while that button group is
 * hidden.
 */
using UnityEngine;

public class G_Lose : MonoBehaviour 
{
    public GameObject pObjBlack;
    public GameObject pG_Btn;
    public UILabel pLbTip;

    void Start()
    {
        pObjBlack.transform.localPosition = new Vector3(0, 500, 0);
        ToolKit.SetStrByID(568, pLbTip);
    }

    void OnClick()
    {
        if (!pG_Btn.activeSelf)
        {
            this.gameObject.SetActive(false); 
            StaticPoint.pSysMain.ClearData();
            Application.LoadLevelAsync("S_MainScene");
        }
    }

    public void ShowLose(bool bIsOpen)
    {
        CreateBlack(); 
        pG_Btn.SetActive(bIsOpen);
    }

    public void CreateBlack()
    {
        for (int i = 0; i < 88; i++)
        {
            GameObject pSLine = StaticPoint.pUITool.CreateUI(pObjBlack, "Ui/Prefab/S_Line01");
            float fy = Random.Range(0, 30);
            // Lines step 15 units left from x = 640, so i = 87 lands at -665. The y value comes
            // from the integer Random.Range, giving 0 to 29.
            float fx = 640 + -15 * i;
            pSLine.transform.localPosition = new Vector3(fx, fy); 
        }
    }
}
