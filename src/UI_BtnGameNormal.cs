using UnityEngine;

//Set all Gameobject in UI NGUI
public class UI_BtnGameNormal : MonoBehaviour {
    /// <summary>
    /// Settings for button visuals: background, label, target page, pressed scale, tween time and
    /// colours; no logic uses them here.
    /// </summary>
    public GameObject Obj_Background;
    public GameObject Obj_Lable;
    public UI_Name MyTag;
    public Vector3 vPressed = new Vector3(0.9f, 0.9f, 0.9f);
    public float fDuration = 0.1f;
    public Color OriColor = Color.white;
    public Color PressedColor = Color.grey;
    public Color DisabledColor = Color.grey;
    public Color HideColor = Color.clear;

    #region Core
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    #endregion
}
