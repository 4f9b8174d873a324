/*
 * Plays a level-up animation and restarts the optional sprite animation. Update hides the object
 * on any frame in which pLvUp is not playing.
 */
using UnityEngine;

public class G_LevelUp : MonoBehaviour {
	
	public Animation pLvUp;
	
	public UISpriteAnimation pLight;
	
	// Update is called once per frame
	void Update () {
		if(!pLvUp.isPlaying)
		{
			this.gameObject.SetActive(false);
		}
	}
	
	public void PlayLvUp()
	{
		pLvUp.Play();
		if(pLight)
		{
			pLight.Reset();
		}
	}
	
}
