/// <summary>
/// What a popup ad opens when tapped; the server's "type".
/// </summary>
public enum PopupAdsType
{
	OnlyShow,
	Spree,
	Competition,
	Url
}
