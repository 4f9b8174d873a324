/// <summary>
/// Saved as the "LanguageType" pref and sent to the server as an int.
/// </summary>
public enum LanguageType
{
	en_us				= 0,
	zh_tw				= 1,
}
