/*
 * Shows the logo panel fully opaque. After 2.5 seconds it fades the panel out by 0.05 each frame,
 * then makes the loading panel visible.
 */
using UnityEngine;
using System.Collections;

public class P_Logo : MonoBehaviour {
	public UIPanel	pLoadingSource;
	// Use this for initialization
	void Start () {
		GetComponent<UIPanel>().alpha = 1f;
		StartCoroutine(FadeOut());
	}
	
	IEnumerator FadeOut(){
		yield return new WaitForSeconds(2.5f);
		while(GetComponent<UIPanel>().alpha > 0) {
			yield return new WaitForEndOfFrame();
			GetComponent<UIPanel>().alpha -= 0.05f;
		}
		pLoadingSource.alpha = 1f;
	}
}
