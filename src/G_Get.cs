/*
 * Plays three animations together, then hides this object 0.8 seconds after pAni_T stops. PlayGet
 * starts the sequence and arms the flag. Update waits for pAni_T to finish. StopGetShow cancels
 * the pending wait and hides the object at once.
 */
using UnityEngine;
using System.Collections;

public class G_Get : MonoBehaviour {
	
	public Animation pAni_G;
	public Animation pAni_E;
	public Animation pAni_T;
	
	bool bIsPlay;
	// Update is called once per frame
	void Update () {
		if(bIsPlay && !pAni_T.isPlaying)
		{
			bIsPlay = false;
			// The flag is cleared first so the coroutine starts once per PlayGet; the string form
			// is needed so StopCoroutine("GetShow") can cancel it.
			StartCoroutine("GetShow");
		}
	}
	
	public void PlayGet()
	{
		pAni_G.Play();
		pAni_E.Play();
		pAni_T.Play();
		bIsPlay = true;
	}
	
	public void StopGetShow()
	{
		StopCoroutine("GetShow");
		this.gameObject.SetActive(false);
	}
	
	IEnumerator GetShow()
	{
		yield return new WaitForSeconds(0.8f);
		this.gameObject.SetActive(false);
	}
}
