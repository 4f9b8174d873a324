/// <summary>
/// A menu page: UIControl calls LeavePage on the current page before it opens the next one.
/// </summary>
public interface UI_Base
{
	void LeavePage();
}
