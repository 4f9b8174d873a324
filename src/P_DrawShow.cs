/*
 * Plays the reveal sequence for a drawn hero card. CreateHeroCard must run first: it stores the
 * drawn quality and may create the right-hand card, and both of these steer the DownShow coroutine
 * that StartCardShow launches. The coroutine slides the pull handle down and back up, then runs
 * the effects in order: an experience-up animation when a right card exists, then the background,
 * an optional wave, the people, and the light with a clap sound.
 */
using UnityEngine;
using System.Collections;

public class P_DrawShow : MonoBehaviour {

	public G_DrawBg			pDrawBg;

	public G_Pull			pPull;

	public GameObject		Obj_Wave;

	public Animation		Ani_Wave;

	public GameObject		Obj_Pull;
	public Animation		Ani_AllinOne;
	public GameObject		Obj_BtnPull;
	public GameObject		Obj_Arrow;

	public GameObject		Obj_ExpUp;
	public GameObject		Obj_Get;

	public GameObject		Obj_People;
	public Animation		Ani_People;

	public GameObject		Obj_Light;
	public UISpriteAnimation	Ani_Light;

	public UISprite			S_LHero;
	public UISprite			S_RHero;

	public UILabel			Lb_Src;

	private GameObject		Obj_HeroCardR;
	private int 			iQuaDraw;

	// Use this for initialization
	void Start () {
		ToolKit.SetStrByID( 198, Lb_Src );
	}

	/// <summary>
	/// The left card always uses the drawn quality. The right card and the experience step are
	/// added only when the packet's old quality is positive. With a drawn quality of 0 or 1, both
	/// half-body sprites are hidden; from 2 up, both show the same sprite for the hero.
	/// </summary>
	public void CreateHeroCard( C_Pkt_LStoCL_HeroDrawCardResult pPkt ) {
		iQuaDraw = pPkt.m_iQualityDraw;
		pPull.SetHero( pPkt.m_iHero, pPkt.m_iQualityNew, pPkt.m_iLevelNew, pPkt.m_iExpNew );
		pPull.CreateCardL( pPkt.m_iQualityDraw );

		if( pPkt.m_iQualityOld > 0 ) {
			Obj_HeroCardR = pPull.CreateCardR( pPkt.m_iQualityOld, pPkt.m_iLevelOld, pPkt.m_iExpOld );
		}

		if( iQuaDraw < 2 ) {
			S_LHero.gameObject.SetActive( false );
			S_RHero.gameObject.SetActive( false );

		} else {
			S_LHero.spriteName = DBFData.m_DBFHero.GetHelf( pPkt.m_iHero );
			S_RHero.spriteName = DBFData.m_DBFHero.GetHelf( pPkt.m_iHero );

		}
	}

	public void StartCardShow() {
		StartCoroutine( DownShow() );
	}

	/// <summary>
	/// Each movement loop moves a fixed step once per frame, so how long the slide takes depends on
	/// the number of frames, not on elapsed time.
	/// </summary>
	IEnumerator DownShow() {
		Obj_Arrow.SetActive( false );

		StaticPoint.pSet.PlaySoundOnce( StaticPoint.pSound_Menu.DrawCard, 1f, 1f );

		// The handle is first pushed down until its local y reaches -600, then nudged back up
		// until it reaches -510. This gives a short bounce before the effects begin.
		while( Obj_Pull.transform.localPosition.y > -600f ) {
			Obj_Pull.transform.Translate( 0, -0.08f, 0 );
			yield return new WaitForEndOfFrame();
		}

		Obj_BtnPull.SetActive( false );
		while( Obj_Pull.transform.localPosition.y < -510f ) {
			Obj_Pull.transform.Translate( 0, 0.03f, 0 );
			yield return new WaitForEndOfFrame();
		}

		// Obj_HeroCardR is non-null only when CreateHeroCard created a right card. The 1.5 s wait
		// lets the combined animation play before the background appears.
		if( Obj_HeroCardR != null ) {
			Obj_Get.SetActive( false );
			Obj_ExpUp.SetActive( true );

			Ani_AllinOne.Play();
			yield return new WaitForSeconds( 1.5f );
		}

		pDrawBg.gameObject.SetActive( true );
		pDrawBg.PlayDrawBg( iQuaDraw );

		// The wave only appears for draw quality 4 and up; lower qualities explicitly deactivate
		// it.
		if( iQuaDraw < 4 ) {
			Obj_Wave.SetActive( false );
		} else {
			Obj_Wave.SetActive( true );
			Ani_Wave.Play();
		}

		// The end-of-frame yields put the people and the light in separate frames, one after the
		// other.
		yield return new WaitForEndOfFrame();

		Obj_People.SetActive( true );
		Ani_People.Play();

		yield return new WaitForEndOfFrame();

		Obj_Light.SetActive( true );
		Ani_Light.Reset();
		StaticPoint.pSet.PlaySoundOnce( StaticPoint.pSound_Menu.Clap, 1f, 1f );

	}

}
