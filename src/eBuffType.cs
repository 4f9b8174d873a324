/// <summary>
/// Buff kinds; the values are the iType column of the Buff table.
/// </summary>
public enum eBuffType
{
	Atk					= 1,
	AtkSpeed			= 2,
	MoveSpeed			= 3,
	DeAtk				= 4,
	DeAtkSpeed			= 5,
	DeMoveSpeed			= 6,
	Stay				= 7,		//定身
	NoFly				= 8,		//擊落
}
