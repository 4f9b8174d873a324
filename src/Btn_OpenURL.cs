using UnityEngine;

/// <summary>
/// Opens strURL in the browser; P_Login sets the privacy page by language.
/// </summary>
public class Btn_OpenURL : MonoBehaviour
{
	public string strURL;

	void OnClick()
	{
		Application.OpenURL(strURL);
	}
}
