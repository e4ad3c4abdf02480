/*
 * Shows one finished competition and lets the player claim its reward once. UpdateInfo reads the
 * claimed flag from local data keyed by the competition's actId and sets giftIcon and haveGet to
 * match. OnClick requests the award and, on success, applies the rewards locally, saves the
 * claimed flag under the same key and shows the reward dialog.
 */
using UnityEngine;

public class GetCompetitionRewardButton :MonoBehaviour
{
	public UILabel competitionName;
	public UISprite competitionImage;
	public GameObject giftIcon;
	public GameObject haveGet;
    public FinishedCompetition _data;	//自己对应的数据
    /// <summary>
    /// OnClick copies this into GameData.nowCompetitionRewardArrayPos; it stays -1 when not
    /// assigned.
    /// </summary>
    public int rewardIndex = -1;

    void OnEnable()
    {
        UpdateInfo();
    }

	public void UpdateInfo()
	{
        if (_data == null)
        {
            return;
        }
        // The stored flag replaces whatever _data held. For example, actId 7 reads the key
        // "Comp7Reward" and defaults to false.
        _data.isGetReward = CommonUtil.GetDataBool("Comp" + _data.actId + "Reward", false);
        if (_data.isGetReward)
        {
            giftIcon.SetActive(false);
            haveGet.SetActive(true);
        }
        else
        {
            giftIcon.SetActive(true);
            haveGet.SetActive(false);
        }
		competitionName.text = _data.actName;
		competitionImage.spriteName = UI.UIInfo.GetLevelMapSpriteByMapId(_data.actMap);
	}

	void OnClick()
	{
        // Unlike UpdateInfo, this method has no null check, so _data must be set before the button
        // is clicked.
        if (_data.isGetReward)
        {
            return;
        }
        GameData.nowCompetitionRewardArrayPos = rewardIndex;
        CalculatedRewardInfo rewardInfo = _data.calculatedRewardInfo;
		 if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        Interface.GetAward(true,rewardInfo, (ondone) =>
        {
            if (ondone)
            {
                // Index 0 of rewardInfo is skipped, and entry i is applied as reward type i - 1,
                // so entry 1 becomes type 0.
                for (int i = 1; i < rewardInfo.rewardInfo.Count; i++)
                {
                    CommonUtil.setLocalRewardByType(i - 1, (int)rewardInfo.rewardInfo[i]);
                }
                giftIcon.SetActive(false);
                haveGet.SetActive(true);
                _data.isGetReward = true;
                CommonUtil.SetDataBool("Comp"+_data.actId+"Reward", true);
                DialogRootController.instance.ShowDialog(DialogType.GetReward);
            }
            else
            {
                DialogRootController.instance.ShowDialog(DialogType.Timeout);
            }
        });
	}
}
