// The hero part of the menu: hero info and quality increase, talents, card draws and their show.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterHero()
	{
		Host.RegisterPrefab("Ui/Prefab/Main/P_HeroInfo", SetHeroInfo, typeof(P_HeroInfo));
		Host.RegisterPrefab("Ui/Prefab/Main/P_CheckIncrease", SetCheckIncrease, typeof(P_CheckIncrease));
		Host.RegisterPrefab("Ui/Prefab/Main/P_Telent", SetTelent, typeof(P_Telent));
		Host.RegisterPrefab("Ui/Prefab/Main/P_DrawCard", SetDrawCard, typeof(P_DrawCard));
		Host.RegisterPrefab("Ui/Prefab/Main/P_DrawShow", SetDrawShow, typeof(P_DrawShow));
		Host.RegisterPrefab("Ui/Prefab/HeroCard", typeof(G_HeroCard));
		Host.RegisterPrefab("Ui/Prefab/Btn_Hero", typeof(G_HeroIcon), typeof(UIButton));
		Host.RegisterPrefab("Ui/Prefab/ItemIcon", typeof(G_ItemIcon));
		Host.RegisterPrefab("Ui/Prefab/Btn_Soldier", typeof(G_SoldierIcon), typeof(UIButton));
		Host.RegisterPrefab("Ui/Prefab/CastleIcon", typeof(G_CastleSkillIcon));
		Host.RegisterPrefab("Ui/Prefab/SoldierSkill", go => go.GetComponent<G_SoldierSkill>().pBtnLvUp = LvUpButton(go), typeof(G_SoldierSkill));
		Host.RegisterPrefab("Ui/Prefab/CastleSkill", go => go.GetComponent<G_CastleSkill>().pBtnLvUp = LvUpButton(go), typeof(G_CastleSkill));
	}

	/// <summary>
	/// The hero carousel: a drag on it moves the row of icons, the release snaps one to the centre.
	/// The increase button under the hero's details opens the increase page.
	/// </summary>
	static void SetHeroInfo(GameObject go)
	{
		P_HeroInfo pPage = go.GetComponent<P_HeroInfo>();
		GameObject pScroll = Child(go, "Scroll_Hero", typeof(Scroll_Hero), typeof(UIDragObject));
		pPage.pScroll = pScroll.GetComponent<Scroll_Hero>();
		pScroll.GetComponent<UIDragObject>().target = pPage.pScroll.G_Icon.transform;
		pPage.pInfo = Child(go, "pInfo", typeof(G_HeroInfo)).GetComponent<G_HeroInfo>();
		pPage.pInfo.pBtnCheck.iType = Panel_Type.Type_HeroIncrease;
	}

	static void SetCheckIncrease(GameObject go)
	{
		go.GetComponent<P_CheckIncrease>().Obj_BtnIncrease = Child(go, "Btn_Increase", typeof(UI_BtnIncrease), typeof(UIButton));
	}

	/// <summary>
	/// The talent carousel: Control takes the drags (moving GroupSkill) and snaps on release.
	/// </summary>
	static void SetTelent(GameObject go)
	{
		P_Telent pPage = go.GetComponent<P_Telent>();
		pPage.GroupSkill = Child(go, "GroupSkill");
		pPage.Control = Host.Build("Control", go, c => c.GetComponent<UI_ScrollSkillList>().GroupSkill = pPage.GroupSkill, typeof(UI_ScrollSkillList), typeof(UIDragObject));
		pPage.pScrollSkillList = pPage.Control.GetComponent<UI_ScrollSkillList>();
		pPage.ObjLvUp = Child(go, "ObjLvUp", typeof(G_LevelUp));
	}

	static GameObject LvUpButton(GameObject go)
	{
		return Child(go, "Btn_LvUp", typeof(UI_BtnTelentUpgrade), typeof(UIButton));
	}

	static void SetDrawCard(GameObject go)
	{
		P_DrawCard pPage = go.GetComponent<P_DrawCard>();
		pPage.pBtnDiamond = Host.Build("Btn_DiamondDraw", go, b => b.GetComponent<Btn_DrawCard>().iItemID = 34, typeof(Btn_DrawCard), typeof(UIButton));
		pPage.pBtnFriend = Host.Build("Btn_FriendDraw", go, b => b.GetComponent<Btn_DrawCard>().iItemID = 35, typeof(Btn_DrawCard), typeof(UIButton));
	}

	/// <summary>
	/// The drawn card hangs on Obj_Pull; a drag on Obj_BtnPull pulls it down. The effects that the
	/// show turns on start hidden; the last one holds the button back to the draw page, which
	/// closes the show.
	/// </summary>
	static void SetDrawShow(GameObject go)
	{
		P_DrawShow pShow = go.GetComponent<P_DrawShow>();
		pShow.Obj_Pull = Child(go, "Obj_Pull");
		pShow.pPull = Child(pShow.Obj_Pull, "G_Pull", typeof(G_Pull)).GetComponent<G_Pull>();
		// A repeat draw's clip: the magic shows, the card takes the hero's new stats, the magic hides.
		pShow.Ani_AllinOne = pShow.pPull.gameObject.AddComponent<Animation>();
		pShow.Ani_AllinOne.clip = new AnimationClip();
		string[] listEvent = { "ShowMagic", "RefreshCard", "HideMagic" };
		for (int i = 0; i < listEvent.Length; i++)
			pShow.Ani_AllinOne.clip.AddEvent(new AnimationEvent { time = 0.1f * (i + 1), functionName = listEvent[i] });
		pShow.Obj_BtnPull = Host.Build("Obj_BtnPull", go, b => b.GetComponent<Btn_DrawPull>().m_Target = pShow.Obj_Pull.transform, typeof(Btn_DrawPull));
		pShow.pDrawBg = Host.Build("G_DrawBg", go, b => b.GetComponent<G_DrawBg>().S_Light = new UISprite[2], typeof(G_DrawBg)).GetComponent<G_DrawBg>();
		pShow.Obj_Light = Child(go, "Obj_Light");
		Host.Build("Btn_RefreshDraw", pShow.Obj_Light, b => b.GetComponent<Btn_CloseMyself>().pTarget = go, typeof(Btn_RefreshDraw), typeof(Btn_CloseMyself), typeof(UIButton));
		foreach (GameObject pHidden in new GameObject[] { pShow.pDrawBg.gameObject, pShow.Obj_Wave = Child(go, "Obj_Wave"), pShow.Obj_People = Child(go, "Obj_People"), pShow.Obj_Light, pShow.Obj_ExpUp = Child(go, "Obj_ExpUp") })
			pHidden.SetActive(false);
	}
}
