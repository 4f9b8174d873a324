using UnityEngine;
using System.Collections;

/// <summary>
/// Victory banner ("Ui/Prefab/G_Win"); once its animation ends it gives way to the story panel,
/// which brings up the score page.
/// </summary>
public class G_Win : MonoBehaviour
{
	public Animation pAniWin;

	public void ShowWin()
	{
		gameObject.SetActive(true);
		StartCoroutine(IE_Win());
	}

	IEnumerator IE_Win()
	{
		pAniWin.Stop();
		pAniWin.Play();
		while(pAniWin.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}

		// The story panel was made by P_EndShow.CreateStory, still transparent.
		StaticPoint.pEndShow.ObjStory.GetComponent<G_Story>().OpenPage();
		gameObject.SetActive(false);
	}
}
