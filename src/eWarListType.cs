/// <summary>
/// Slot kind in the battle queue; 0 is an empty slot.
/// </summary>
public enum eWarListType
{
	Soldier				= 1,		//開頭
	Skill				= 2,		//中間
	HeroNormal			= 3,		//結尾
}
