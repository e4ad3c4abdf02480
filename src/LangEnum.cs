/// <summary>
/// The game's languages; the DefaultLang config's "DefaultLanguage" is one of these numbers.
/// </summary>
public enum LangEnum
{
	Unkonwn,
	zh_CN,
	zh_TW,
	en_US,
	id_ID
}
