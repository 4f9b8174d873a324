/*
 * Starts the Animator state named "Story" when StartOpenShow is called.
 */
using UnityEngine;

public class G_OpenStory : MonoBehaviour {
	
	public Animator pAni_Story;
	
	public void StartOpenShow () {
		pAni_Story.Play("Story");
	}
}
