/*
 * Shows an emote icon on a tk2d sprite for a set time, then destroys its own GameObject and
 * unloads unused assets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_Talk : MonoBehaviour
{
	public tk2dSprite pIcon;
	
	public void SetIcon(string pStr,float fTime)
	{
		// Each recognised key picks one sprite. An unrecognised key returns before the timer
		// starts, so this call then never destroys the object.
		switch (pStr)
		{
			case "!":
				pIcon.SetSprite("e_063_001");
				break;
			case "angry":
				pIcon.SetSprite("e_063_002");
				break;
			case "sweat":
				pIcon.SetSprite("e_063_003");
				break;
			case "?":
				pIcon.SetSprite("e_063_004");
				break;
			case "ya":
				pIcon.SetSprite("e_063_005");
				break;
			case "love":
				pIcon.SetSprite("e_063_006");
				break;
			case "no":
				pIcon.SetSprite("e_063_007");
				break;
			case "help":
				pIcon.SetSprite("e_063_008");
				break;
			case "curse":
				pIcon.SetSprite("e_063_009");
				break;
			case "dot":
				pIcon.SetSprite("e_063_010");
				break;
			case "flag":
				pIcon.SetSprite("e_063_011");
				break;
			default:
				return;
		}
		StartCoroutine(ShowCount(fTime));
	}
	
	IEnumerator ShowCount(float fTime)
	{	
        // WaitForSeconds uses scaled game time; for example, fTime 2 keeps the icon up for two
        // game seconds before removal.
        yield return new WaitForSeconds(fTime);

		Destroy(gameObject);
        Resources.UnloadUnusedAssets();
	}
}
