/// <summary>
/// Stage modes as sent in the stage data (m_iMod); 1, destroy the castle, is the default.
/// </summary>
public enum eStageMod
{
	KillTarget			= 2,		//擊殺目標
	TimeDefend			= 3,		//限時防守
	Escort				= 4,		//護衛
	Occupied			= 5,		//佔領
	HeroTarget			= 6,		//英雄目標
	SaveMoney			= 7,		//存糧
}
