using UnityEngine;

public class UI_BtnSoldier : MonoBehaviour {
	
	public int ObjID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		// ID 0 is an empty slot and adds nothing.
		if (ObjID == 0) return;
		StaticPoint.pUI_Manerger.AddItem(ObjID);
        StaticPoint.pBtnWarList.RefreshWarList();
	}
}
