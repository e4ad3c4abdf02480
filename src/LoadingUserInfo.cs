using UnityEngine;

/// <summary>
/// One player's slot on the matchmaking screen.
/// </summary>
public class LoadingUserInfo : MonoBehaviour
{
	public UISprite Picture;
	public UILabel Nickname;
	public UILabel Level;
	public GameObject Matching;
	public GameObject Ready;
	public UISprite sprBG;
}
