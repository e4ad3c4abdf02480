/// <summary>
/// Where a popup ad is shown; the server's "pos".
/// </summary>
public enum PopupAdsPos
{
	PopupDialog,
	CarDialog,
	Multiplay
}
