using UnityEngine;

/// <summary>
/// One reward row of a competition's details (prefab "RewardItemPrefab").
/// </summary>
public class RewardItemPrefab : MonoBehaviour
{
	public UIWidget[] background;
	public UISprite rewardIcon;
	public UILabel basicRequirement;
	public UILabel basicRequirementText;
	public UILabel reward;
	public UILabel detailRequirement;
}
