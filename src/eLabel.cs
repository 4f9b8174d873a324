/// <summary>
/// String table ids of labels and titles.
/// </summary>
public enum eLabel
{
	Telent				= 14,
	Setting				= 171,
	Music				= 174,
	Sound				= 175,
	Target				= 293,
	Fight				= 600,
	Friend				= 601,
	BtnFight			= 602,
	WaveTime			= 603,
	Blood				= 604,
	AwardMAX			= 605,
	SourceInfo			= 606,
	SourceInfoType1		= 607,
	SourceInfoType2		= 608,
	SourceInfoType3		= 609,
	SourceType			= 610,
}
