/// <summary>
/// Map button background by cleared difficulty; 1 and below mean locked (UI_BtnStage.SetBg).
/// </summary>
public enum eBg
{
	Easy				= 2,
	Challage			= 3,
	Iron				= 4,
}
