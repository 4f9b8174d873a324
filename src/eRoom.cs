/// <summary>
/// The friend page's use, passed as UIControl.iNowType: the menu opens it with 4, the fight button
/// with 5.
/// </summary>
public enum eRoom
{
	Send				= 4,		//送友情點
	Fight				= 5,		//選助戰
}
