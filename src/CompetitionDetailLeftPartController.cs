/*
 * Lays out the left panel for GameData.selectedComp when enabled and fills it with reward rows. It
 * splits the competition's awards into completion rewards (ranking 0) and rank rewards, and sizes
 * three stacked sections from those two counts. It then creates one reward row per award under the
 * matching container, brightening rows whose condition the player meets. OnDisable destroys those
 * rows and resets the slot counters, so each enable starts from an empty list. Update re-resolves
 * the two containers' anchors every frame. If no competition is selected, nothing is drawn; if the
 * network is down, the sections are sized but no rows or rank are filled in.
 */
using UnityEngine;

public class CompetitionDetailLeftPartController : MonoBehaviour
{

    public UILabel competitionName;
    public UILabel leftTime;
    public GameObject top;
    public GameObject center;
    public GameObject bottom;
    public GameObject competitionReward;
    public GameObject rankReward;
    public UILabel accessPermission;
    public UILabel myRank;

    /// <summary>
    /// Counts set by SetTwoRewardCount and used only for the section heights in OnEnable.
    /// </summary>
    private int competitionRewardCount;
    private int rankRewardCount;
    /// <summary>
    /// Next free slot in each list, so each new row sits 55 units above the previous one; OnDisable
    /// puts both back to 0.
    /// </summary>
    private int competitionItemPos = 0;
    private int rankItemPos = 0;

    /// <summary>
    /// Counts awards with ranking 0 as completion rewards and all others as rank rewards, e.g.
    /// rankings {0, 0, 3, 10} give 2 and 2.
    /// </summary>
    private void SetTwoRewardCount()
    {
        int length = GameData.selectedComp.award.Length;
        int tempCompetitionReward = 0;
        int tempRankReward = 0;
        for (int i = 0; i < length; i++)
        {
            if (GameData.selectedComp.award[i].ranking == 0)
            {
                tempCompetitionReward++;
            }
            else
            {
                tempRankReward++;
            }
        }
        competitionRewardCount = tempCompetitionReward;
        rankRewardCount = tempRankReward;
    }

    void Update()
    {
        // Re-resolves the anchors on the two container objects themselves, not on their child
        // rows, the same step OnEnable does once at its end.
        UIWidget[] widgetCompetition = competitionReward.GetComponents<UIWidget>();
        foreach (UIWidget widget in widgetCompetition)
        {
            widget.UpdateAnchors();
        }
        UIWidget[] widgetRank = rankReward.GetComponents<UIWidget>();
        foreach (UIWidget widget in widgetRank)
        {
            widget.UpdateAnchors();
        }
    }

    void OnEnable()
    {
        // With no selected competition the method stops early, and any rows from an earlier enable
        // that OnDisable has not removed stay as they are.
        if (GameData.selectedComp == null)
        {
            return;
        }
        SetTwoRewardCount();

        competitionName.text = "   " + GameData.selectedComp.actName;

        leftTime.text = getLeftTime();

        // Offsets count from the bottom edge of the anchor target. The bottom section is 50 + 55
        // per rank reward tall, so 2 rank rewards give 160.
        bottom.GetComponent<UIWidget>().topAnchor.Set(0f, 50 * (rankRewardCount + 1) + 5 * rankRewardCount);
        bottom.GetComponent<UIWidget>().bottomAnchor.Set(0f, 0f);

        // The centre section starts 5 above the bottom section and is 50 + 55 per completion
        // reward tall. With 2 rank and 3 completion rewards it runs from 165 to 380.
        center.GetComponent<UIWidget>().topAnchor.Set(0f, (50 * (rankRewardCount + 1) + 5 * rankRewardCount) + 5 + ( 50 * (competitionRewardCount + 1)) + 5 * competitionRewardCount);
        center.GetComponent<UIWidget>().bottomAnchor.Set(0f, (50 * (rankRewardCount + 1) + 5 * rankRewardCount) + 5);

        // The top section is a fixed 100 units tall, 5 above the centre one. In the example above
        // it runs from 385 to 485.
        top.GetComponent<UIWidget>().topAnchor.Set(0f, (50 * (rankRewardCount + 1) + 5 * rankRewardCount) + 5 + (50 * (competitionRewardCount + 1)) + 5 * competitionRewardCount + 105);
        top.GetComponent<UIWidget>().bottomAnchor.Set(0f, (50 * (rankRewardCount + 1) + 5 * rankRewardCount) + 5 + (50 * (competitionRewardCount + 1)) + 5 * competitionRewardCount + 5);
        // This check comes after the layout, so without a connection the sections keep their new
        // sizes but no rank text or rows are produced.
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        // A playerRanking of 0 means the player is unranked, so a localized placeholder is shown
        // instead of the number.
        if (GameData.selectedComp.playerRanking == 0)
        {
            myRank.text = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER");
        }
        else
        {
            myRank.text = GameData.selectedComp.playerRanking.ToString();
        }

        {
            GameObject awardItem;
            for (int i = 0; i < GameData.selectedComp.award.Length; i++)
            {
                CompetitionReward award = GameData.selectedComp.award[i];
                if (award.ranking == 0)
                {

                    // Completion rewards go under competitionReward. Rows are 50 tall with a 5
                    // gap: slot 0 spans 0–50, slot 1 spans 55–105.
                    awardItem = NGUITools.AddChild(competitionReward, (GameObject)Resources.Load("RewardItemPrefab"));
                    RewardItemPrefab c = awardItem.GetComponent<RewardItemPrefab>();

                    // The bottom and top anchors set right after this replace the ones SetAnchor
                    // applied, so only the row's slot decides its height.
                    awardItem.GetComponent<UIWidget>().SetAnchor(competitionReward, 0, 0, 0, 0);
                    awardItem.GetComponent<UIWidget>().bottomAnchor.Set(0f, 55 * competitionItemPos);
                    awardItem.GetComponent<UIWidget>().topAnchor.Set(0f, (55 * competitionItemPos) + 50f);
                    competitionItemPos++;

                    // Both background sprites (indexes 0 and 1) start dim at alpha 50/255. A met
                    // condition below raises them to 200/255.
                    for (int k = 0; k <= 1; k++)
                    {
                        awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 50.0f / 255);
                    }
                    // Condition 0 is met once the player has any ranking, and condition 1 when
                    // isFirst is positive. Condition 2 is met when a nonzero record time is at or
                    // under timebefore. Any other condition leaves the row dim.
                    switch (award.condition)
                    {
                        case 0:
                            if (GameData.selectedComp.playerRanking > 0)
                            {
                                for (int k = 0; k <= 1; k++)
                                {
                                    awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 200.0f / 255);
                                }
                            }
                            break;
                        case 1:
                            if (GameData.selectedComp.isFirst > 0)
                            {
                                for (int k = 0; k <= 1; k++)
                                {

                                    awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 200.0f / 255);
                                }
                            }
                            break;
                        case 2:
                            // A recordTime of 0 means no run is recorded, so it is excluded here
                            // even though 0 would pass the time limit. float.Parse throws if
                            // timebefore is not a number.
                            if ((GameData.selectedComp.recordTime <= float.Parse(award.timebefore)) && GameData.selectedComp.recordTime != 0)
                            {
                                for (int k = 0; k <= 1; k++)
                                {

                                    awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 200.0f / 255);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    c.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(award.awardtype, award.awardcount);
                    c.basicRequirement.text = getBasicRequriement(award.condition);
                    c.basicRequirementText.text = getBasicRequriementText(award.condition, award.timebefore);
                    c.reward.text = CommonUtil.getRewardByType(award.awardtype, award.awardcount);
                    c.detailRequirement.text = getDetailRequirementForCompetitionReward(award.condition);
                }
                else
                {
                    // Rank rewards go under rankReward and are stacked with the same 55-unit step,
                    // using their own counter.
                    awardItem = NGUITools.AddChild(rankReward, (GameObject)Resources.Load("RewardItemPrefab"));
                    RewardItemPrefab c = awardItem.GetComponent<RewardItemPrefab>();

                    awardItem.GetComponent<UIWidget>().SetAnchor(rankReward, 0, 0, 0, 50);
                    awardItem.GetComponent<UIWidget>().bottomAnchor.Set(0f, 55 * rankItemPos);
                    awardItem.GetComponent<UIWidget>().topAnchor.Set(0f, (55 * rankItemPos) + 50f);
                    rankItemPos++;
                    // A row is bright when the player's rank is within the tier and the player is
                    // ranked at all. For a tier of 10, rank 7 is bright while rank 12 or an
                    // unranked player is dim.
                    if (GameData.selectedComp.playerRanking <= award.ranking && GameData.selectedComp.playerRanking != 0)
                    {
                        for (int k = 0; k <= 1; k++)
                        {
                            awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 200.0f / 255);
                        }
                    }
                    else
                    {
                        for (int k = 0; k <= 1; k++)
                        {
                            awardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85.0f / 255, 140.0f / 255, 235.0f / 255, 50.0f / 255);
                        }
                    }
                    c.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(award.awardtype, award.awardcount);
                    c.basicRequirement.text = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_1");
                    // The tier number is shown as plain text, e.g. "10".
                    c.basicRequirementText.text = award.ranking + "";
                    c.reward.text = CommonUtil.getRewardByType(award.awardtype, award.awardcount);
                    c.detailRequirement.text = getDetailRequirementForRankReward(award.ranking);
                }
            }
        }
        accessPermission.text = CommonUtil.getAccessPermissionBypermissionCode(GameData.selectedComp.limits);

        // Anchors are re-resolved once the rows exist, the same as in Update.
        UIWidget[] widgetCompetition = competitionReward.GetComponents<UIWidget>();
        foreach (UIWidget widget in widgetCompetition)
        {
            widget.UpdateAnchors();
        }
        UIWidget[] widgetRank = rankReward.GetComponents<UIWidget>();
        foreach (UIWidget widget in widgetRank)
        {
            widget.UpdateAnchors();
        }
        // Only when the list button is in its entered state is it asked to show the rank view,
        // after the panel is filled.
        if (ShowCompetitionListButton.instance.isEnter)
        {
            ShowCompetitionListButton.instance.ShowRank();
        }
    }

    void OnDisable()
    {
        // Resetting the counters and destroying the rows lets the next OnEnable rebuild the lists
        // from slot 0. Destroy removes the objects at the end of the frame.
        competitionItemPos = 0;
        rankItemPos = 0;
        foreach (Transform item in competitionReward.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in rankReward.transform)
        {
            Destroy(item.gameObject);
        }
    }

    private int getRewardRankCount(int nowCompetitionPos)
    {

        return 0;
    }

    /// <summary>
    /// Joins a localized prefix with the time from now until EndTime. It is computed once per
    /// enable, so the label does not count down.
    /// </summary>
    private string getLeftTime()
    {
        return XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_2") + UI.UIInfo.GetFullFormatTime(GameData.selectedComp.EndTime - System.DateTime.Now);
    }

    /// <summary>
    /// Maps conditions 0, 1 and 2 to label keys. Any other value falls back to the text for
    /// condition 0.
    /// </summary>
    private string getBasicRequriement(int condition)
    {
        string basicRequirement;
        switch (condition)
        {
            case 0:
                basicRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_3");
                break;
            case 1:
                basicRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_4");
                break;
            case 2:
                basicRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_5");
                break;
            default:
                basicRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_3");
                break;
        }
        return basicRequirement;
    }

    /// <summary>
    /// Condition 2 shows timebefore formatted as a time instead of a localized text. Unknown
    /// conditions fall back to condition 0's text.
    /// </summary>
    private string getBasicRequriementText(int condition, string timebefore)
    {
        string basicRequirementText;
        switch (condition)
        {
            case 0:
                basicRequirementText = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_6");
                break;
            case 1:
                basicRequirementText = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_7");
                break;
            case 2:
                basicRequirementText = CommonUtil.GetFormatTime(float.Parse(timebefore));
                break;
            default:
                basicRequirementText = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_6");
                break;
        }
        return basicRequirementText;
    }

    /// <summary>
    /// Uses the same condition mapping and condition 0 fallback as getBasicRequriement.
    /// </summary>
    private string getDetailRequirementForCompetitionReward(int condition)
    {
        string detailRequirement;
        switch (condition)
        {
            case 0:
                detailRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_8");
                break;
            case 1:
                detailRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_9");
                break;
            case 2:
                detailRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_10");
                break;
            default:
                detailRequirement = XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_8");
                break;
        }
        return detailRequirement;
    }

    /// <summary>
    /// Puts the tier number between two localized fragments.
    /// </summary>
    private string getDetailRequirementForRankReward(int ranking)
    {
        return XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_11") + ranking + XLocalization.Translator.Localize("COMPETITIONDETAILLEFTPARTCONTROLLER_12");
    }
}
