using UnityEngine;

/// <summary>
/// Sets one label to the localized string with ID 564.
/// </summary>
public class G_TipLanguage : MonoBehaviour {

	public UILabel LbTip;
	
	public void RefreshTip()
	{
		ToolKit.SetStrByID(564,LbTip);
	}
}
