using UnityEngine;
using System.Collections;

/// <summary>
/// Effect that shows itself, plays its animation once and hides again.
/// </summary>
public class AnimeAutoHide : MonoBehaviour
{
	public void PlayAnime()
	{
		gameObject.SetActive(true);
		StartCoroutine(IE_Play());
	}

	IEnumerator IE_Play()
	{
		Animation pAni = GetComponent<Animation>();
		pAni.Stop();
		pAni.Play();
		while(pAni.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}
		gameObject.SetActive(false);
	}
}
