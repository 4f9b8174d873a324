using UnityEngine;

/// <summary>
/// Difficulty tab on the stage info panel; passes its mode to the panel.
/// </summary>
public class UI_BtnStageMod : MonoBehaviour
{
	public eStageDifficulty eMod;

	void Start ()
	{
	}

	void Update ()
	{
	}

	void OnClick()
	{
		StaticPoint.pStageInfo.SetBtn(eMod);
		// The rank and own high score shown are those of the chosen difficulty.
		StaticPoint.pFB.AskRank();
	}
}
