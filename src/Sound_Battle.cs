/*
 * Holds battle sound clips set in the editor. While it exists it is reachable through
 * StaticPoint.pSound_Battle, and it clears that reference when destroyed so callers never reach a
 * dead instance.
 */
using UnityEngine;
using LibUnity;

public class Sound_Battle : MonoBehaviour {
	public AudioClip	Victory;
	public AudioClip	Defeat;	
	public AudioClip	SoldierHit;
	public AudioClip	MonsterHit;
	public AudioClip	CastleHit;
	public AudioClip	CastleBoom;
	public AudioClip	Lighting;
	public AudioClip	BossDead;
	public AudioClip	TimeCount;
	
	public AudioClip	Angry;
	public AudioClip	Escort;
	public AudioClip	Money;
	public AudioClip	ShowStar;
	
	public AudioClip	Warning;
	public AudioClip	UseItem;
	
	void Awake () {
		StaticPoint.pSound_Battle = this;
	}
	
	void OnDestroy () {
		StaticPoint.pSound_Battle = null;
	}	
}
