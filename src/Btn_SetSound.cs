/*
 * Flips mute on the shared sound-effect source when clicked, then updates the off icon, the label
 * and the saved "Sound" value to match.
 */
using UnityEngine;

public class Btn_SetSound : MonoBehaviour {
	public UILabel		pLbSound;
	public GameObject	pSIconOff;

	void OnClick(){
		StaticPoint.pSet.pAudioSound.mute = !StaticPoint.pSet.pAudioSound.mute;
		Refresh();
	}
	
	public void Refresh(){
		pSIconOff.SetActive(StaticPoint.pSet.pAudioSound.mute);
		if(!StaticPoint.pSet.pAudioSound.mute){
			pLbSound.text = DBFData.m_DBFString.GetSting(172);
			// Stored as 1 for on and 0 for off; Save writes it to disk at once.
			PlayerPrefs.SetFloat("Sound", 1);
		}
		else {
			pLbSound.text = DBFData.m_DBFString.GetSting(173);
			PlayerPrefs.SetFloat("Sound", 0);
		}
		PlayerPrefs.Save();
	}
}
