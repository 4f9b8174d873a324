/// <summary>
/// Talent icons of the talent page: 1 to 11 soldiers, 12 to 19 castle talents.
/// </summary>
public enum eSkillList
{
	Soldier01			= 1,
	Soldier02			= 2,
	Soldier03			= 3,
	Soldier04			= 4,
	Soldier05			= 5,
	Soldier06			= 6,
	Soldier07			= 7,
	Soldier08			= 8,
	Soldier09			= 9,
	Soldier10			= 10,
	Soldier11			= 11,
	Castle01			= 12,
	Castle02			= 13,
	Castle03			= 14,
	Castle04			= 15,
	Castle05			= 16,
	Castle06			= 17,
	Castle07			= 18,
	Castle08			= 19,
}
