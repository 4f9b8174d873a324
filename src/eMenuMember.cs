/// <summary>
/// Side menu buttons. The values are indexes (P_MainMenu.BtnColor, loops 0 to 8); 0 to 2 are the
/// extra buttons placed first.
/// </summary>
public enum eMenuMember
{
	Menu_Back			= 0,
	Menu_ActStage		= 1,
	Menu_GetAllGift		= 2,
	Menu_Buy			= 3,
	Menu_Main			= 4,
	Menu_Maps			= 5,
	Menu_Social			= 6,
	Menu_Draw			= 7,
	Menu_Else			= 8,
}
