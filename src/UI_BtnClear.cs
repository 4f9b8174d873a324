using UnityEngine;

public class UI_BtnClear : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Clears the queue and then redraws its buttons.
    /// </summary>
    void OnClick() {
        StaticPoint.pUI_Manerger.ClearList();
        StaticPoint.pBtnWarList.RefreshWarList();
    }
}
