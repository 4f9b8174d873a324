/*
 * Makes menu sound clips reachable through StaticPoint.pSound_Menu, clearing it on destroy.
 */
using UnityEngine;
using LibUnity;

public class Sound_Menu : MonoBehaviour {
	public AudioClip	LevelUp;
	public AudioClip	DrawCard;
	public AudioClip	Clap;
	
	void Awake () {
		StaticPoint.pSound_Menu = this;
	}
	
	void OnDestroy () {
		StaticPoint.pSound_Menu = null;
	}	
}
