/*
 * Flips mute on the shared music source when clicked, then updates the off icon, the label and the
 * saved "MusicBGM" value to match.
 */
using UnityEngine;

public class Btn_SetMusic : MonoBehaviour {
	public UILabel		pLbMusic;
	public GameObject	pSIconOff;

	void OnClick(){
		StaticPoint.pSet.pAudioMusic.mute = !StaticPoint.pSet.pAudioMusic.mute;
		Refresh();
	}
	
	public void Refresh(){
		pSIconOff.SetActive(StaticPoint.pSet.pAudioMusic.mute);
		if(!StaticPoint.pSet.pAudioMusic.mute){
			pLbMusic.text = DBFData.m_DBFString.GetSting(172);
			// Stored as 1 for on and 0 for off; Save writes it to disk at once.
			PlayerPrefs.SetFloat("MusicBGM", 1);
		}
		else {
			pLbMusic.text = DBFData.m_DBFString.GetSting(173);
			PlayerPrefs.SetFloat("MusicBGM", 0);
		}
		PlayerPrefs.Save();
	}
}
