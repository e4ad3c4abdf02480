using UnityEngine;

/// <summary>
/// One granted reward in a reward list (prefab "FinishedRewardItem").
/// </summary>
public class FinishedRewardItem : MonoBehaviour
{
	public UISprite rewardIcon;
	public UILabel reward;
}
