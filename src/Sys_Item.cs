using UnityEngine;

/// <summary>
/// Has no behaviour; item use is handled by the item buttons.
/// </summary>
public class Sys_Item : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
