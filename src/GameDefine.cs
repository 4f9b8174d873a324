/*
 * Game-wide tuning constants. They cover caps on heroes, stages, levels, talents and items, base
 * and growth factors for hero and castle experience, battle cooldown, castle HP and food values,
 * ground and flight heights, list sizes, and fixed item IDs.
 */
using UnityEngine;

public class GameDefine {
	public const int MAX_HERO 				= 10;
	public const int MAX_HEROQUELITY	 	= 12;
	public const int MAX_HEROLV		 		= 5;
	public const int MAX_STAGE		 		= 50;
	public const int MAX_Engry 				= 100;
	/// <summary>
	/// Also sets the size of MainData.iSoliderID, the soldiers taken into battle.
	/// </summary>
	public const int MAX_SOLDIERTOWAR		= 6;
	public const int MAX_TRIANGLE			= 5;
	public const int MAX_POWERITEM			= 5;
	public const int MAX_POWERITEMLIMIT		= 99;
	public const int MAX_CASTLETELENT		= 12;
	public const int MAX_CASTLELEVEL		= 99;
	
	public const int Base_HeroExp			= 1000;
	public const float Grow_HeroExp			= 1.2f;
	public const int Base_CastleExp			= 1500;
	public const float Grow_CastleExp		= 1.25f;

	public const float VALUE_HEROSKILLCOST	= 0.03f;
	public const float VALUE_HEROCD			= 0.03f;
	public const int MAX_ANGRY				= 10000;
	public const float BASE_ATTACKCD		= 8.0f;
	public const float WARCOSTATKCD			= 0.6f;
	public const float VALUE_ATTACKCD		= 0.05f;
	public const int BASE_CASTLEHP			= 1000;
	public const int VALUE_CASTLEHP			= 200;
	public const int BASE_MAXOWNFOOD		= 60;
	public const int VALUE_MAXOWNFOOD		= 24;
	public const float BASE_TIMEADDFOOD		= 0.8f;
	public const float VALUE_TIMEADDFOOD	= 0.12f;
	public const int MAX_LISTCOUNT			= 15;
	public const int BASE_LISTCOUNT			= 5;
	public const float VALUE_EXTRAMONEY		= 0.05f;
	public const float VALUE_PASTTIMEMONEY	= 10.0f;
	public const float VALUE_SOLDIERMONEY	= 10.0f;
	public const float BASE_GROUND_Y		= -1.15f;
	public const float BASE_FLY_Y			= -0.020f;
	public const float BASE_OBJHIGH			= 6.0f;
	public const float BASE_WAITMOVE		= 0.003f;
	public const float BASE_WAITRANGE		= 0.025f;
	
	/// <summary>
	/// Grey at a quarter of full brightness on each channel. It is static, not const, because C#
	/// does not allow a Color struct to be declared const.
	/// </summary>
	public static Color IconColor = new Color(0.25f, 0.25f, 0.25f);
	public const int SOLDIER_START			= 1;
	public const int SOLDIER_END			= 11;
	
	/// <summary>
	/// Item IDs for the diamond and friend items.
	/// </summary>
	public const int ITEM_ID_DIAMOND		= 34;
	public const int ITEM_ID_FRIEND			= 35;
	
	public const int MAX_ENDSCORESPEED 		= 80;
	public const int MAX_INVITE_COUNT 		= 100;
	
	public const int iEscort				= 20;
}
