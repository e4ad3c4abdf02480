/*
 * Draws one mission row and lets the player claim its reward. Start, OnEnable and every Update
 * call UpdateMissionInfo. That method rebuilds the labels only when the mission level changes, and
 * redraws the progress only when the executed or required count changes, using cached copies that
 * start at -1. When progress reaches the target, UpdateProgress sets the current level's state to
 * Done, and UpdateButton then reads that state to show an enabled claim button. ReceiveReward
 * grants the reward, marks the level Received, and then either advances to the next level with a
 * slide animation or saves the final state.
 */
using UnityEngine;
using UI;

public class MissionShowController : MonoBehaviour
{
    public MissionData missionData;
    public int missionIndex;

    public DailyMissions dailyMissions;
    public UILabel nameLabel;
    public UILabel typeLabel;
    public UILabel rewardCountLabel;
    public UILabel descriptionLabel;

    public UISlider progressSlider;
    public UILabel progressLabel;
    public GameObject receivedButtonGO;
    public UIButton receivedButton;
    public UILabel receivedLabel;

    public UISprite iconSprite;

    public PropSelectedInfo propSelectedInfo;

    /// <summary>
    /// The entry of missionData.missinInfo at the current level. It is assigned only in
    /// UpdateMissionInfo, so every other method depends on that call having run first.
    /// </summary>
    private MissionInfo missionInfo;

    /// <summary>
    /// Starting at -1 makes the first comparisons differ, so the first pass always draws the labels
    /// and the progress.
    /// </summary>
    private int missionLevel = -1;
    private int exeCount = -1;
    private int totalCount = -1;

    /// <summary>
    /// Start and OnEnable call Update directly, so the row is filled in as soon as it becomes
    /// active.
    /// </summary>
    private void Start()
    {
        Update();
    }

    private void OnEnable()
    {
        Update();
    }

    private void Update()
    {
        UpdateMissionInfo();
    }

    private void UpdateMissionInfo()
    {
        // Used only when nothing was assigned in the inspector. Once set, it is never fetched
        // again, so a later change to missionIndex has no effect here.
        if (this.missionData == null)
        {
            this.missionData = this.dailyMissions.GetMissionData(this.missionIndex);
        }

        // The labels depend on the level's info, so they are rebuilt only when the level changes,
        // including the level advance done by ReceiveReward.
        if (this.missionLevel != this.missionData.missionLevel)
        {
            this.missionLevel = this.missionData.missionLevel;
            this.missionInfo = this.missionData.missinInfo[this.missionData.missionLevel];
            UpdateLabel();
        }

        // Order matters: UpdateProgress may switch the state to Done, and UpdateButton reads that
        // new state in the same call.
        UpdateProgress();
        UpdateButton();
    }

    private void UpdateLabel()
    {
        this.nameLabel.text = (string)this.missionData.missionName;
        // A reward count of 50 is shown as "x50".
        this.rewardCountLabel.text = "x" + this.missionInfo.reward.rewardCount;

        UpdateIcon();
        UpdateTypeLabel();
        UpdateDescriptionLabel();
    }

    private void UpdateIcon()
    {
        // A reward type with no case clears the sprite name, so no icon is shown.
        switch (this.missionInfo.reward.type)
        {
            case MissionRewardType.Coin:
                this.iconSprite.spriteName = "Icon_UI_More_Gold";
                break;
            case MissionRewardType.Diamond:
                this.iconSprite.spriteName = "Icon_UI_More_Gem";
                break;
            case MissionRewardType.Performance:
                this.iconSprite.spriteName = "Icon_Prop_Performance";
                break;
            case MissionRewardType.Reserve:
                this.iconSprite.spriteName = "Icon_Prop_Reserve_Doubled";
                break;
            case MissionRewardType.RevivalSprint:
                this.iconSprite.spriteName = "Icon_Prop_RevivalSprint";
                break;
            case MissionRewardType.Shield:
                this.iconSprite.spriteName = "Icon_Prop_Shield";
                break;
            case MissionRewardType.StartSprint:
                this.iconSprite.spriteName = "Icon_Prop_StartSprint";
                break;
            default:
                this.iconSprite.spriteName = string.Empty;
                break;
        }
    }

    private void UpdateTypeLabel()
    {
        // Only Add_Up and Daily have localized headers; any other type shows the literal "Error".
        switch (this.missionData.type)
        {
            case MissionType.Add_Up:
                this.typeLabel.text = XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER");
                break;
            case MissionType.Daily:
                this.typeLabel.text = XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_1");
                break;
            default:
                this.typeLabel.text = "Error";
                break;
        }
    }

    private void UpdateDescriptionLabel()
    {
        // The description is a prefix chosen by mission type followed by a phrase around
        // missionInfo.totalCount. For Knocked, for example, the result is the prefix, then the
        // MISSIONSHOWCONTROLLER_7 text, then totalCount, then the HIREDTIMES_1 text.
        string differntTypeString = string.Empty;

        switch (this.missionData.type)
        {
            case MissionType.Add_Up:
                differntTypeString = XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER");
                break;
            case MissionType.Daily:
                differntTypeString = XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_2");
                break;
            default:
                differntTypeString = "Error";
                break;
        }

        switch (this.missionInfo.type)
        {
            case MissionInfoType.GetCoin:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_3") + this.missionInfo.totalCount + XLocalization.Translator.Localize("UI_UIINFO_33");
                break;
            case MissionInfoType.PassLevel:
                // Pass-level wording depends on the mission type as well. For a type other than
                // Add_Up or Daily, nothing is appended after the prefix.
                switch (this.missionData.type)
                {
                    case MissionType.Add_Up:
                        differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_4") + this.missionInfo.totalCount + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_5");
                        break;
                    case MissionType.Daily:
                        differntTypeString = differntTypeString + this.missionInfo.totalCount + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_6");
                        break;
                    default:
                        break;
                }
                break;
            case MissionInfoType.Knocked:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_7") + this.missionInfo.totalCount + XLocalization.Translator.Localize("HIREDTIMES_1");
                break;
            case MissionInfoType.BuyProp:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_8") + this.missionInfo.totalCount + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_9");
                break;
            case MissionInfoType.Roller:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_10") + this.missionInfo.totalCount + XLocalization.Translator.Localize("HIREDTIMES_1");
                break;
            case MissionInfoType.Spiral:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_11") + this.missionInfo.totalCount + XLocalization.Translator.Localize("HIREDTIMES_1");
                break;
            case MissionInfoType.UpdateMotor:
                differntTypeString = differntTypeString + XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_12") + this.missionInfo.totalCount + XLocalization.Translator.Localize("HIREDTIMES_1");
                break;
            default:
                // An unknown info type keeps the prefix and appends "Error" to it.
                differntTypeString += "Error";
                break;
        }

        this.descriptionLabel.text = differntTypeString;
    }

    private void UpdateProgress()
    {
        // Any state other than Undone hides the slider.
        if (this.missionInfo.state != MissionState.Undone)
        {
            if (this.progressSlider.gameObject.activeInHierarchy == true)
            {
                this.progressSlider.gameObject.SetActive(false);
            }
        }
        else
        {
            if (this.progressSlider.gameObject.activeInHierarchy == false)
            {
                this.progressSlider.gameObject.SetActive(true);
            }
            // The slider and label are redrawn only when a count has changed. With exeCount 3 and
            // totalCount 10, the value is 0.3 and the label reads "3/10". A totalCount of 0 makes
            // the float division give infinity or NaN instead of throwing.
            if (this.exeCount != this.missionData.exeCount || this.totalCount != this.missionInfo.totalCount)
            {
                this.exeCount = this.missionData.exeCount;
                this.totalCount = this.missionInfo.totalCount;
                this.progressSlider.value = (float)this.missionData.exeCount / this.missionInfo.totalCount;
                this.progressLabel.text = this.missionData.exeCount + "/" + this.missionInfo.totalCount;
                // This is where this class sets Done. The change applies only to missionInfo and
                // is not saved here. On the next frame the slider is hidden.
                if (this.missionData.exeCount >= this.missionInfo.totalCount)
                {
                    this.missionInfo.state = MissionState.Done;
                }
            }
        }
    }

    /// <summary>
    /// The button is hidden while Undone. Done shows it enabled with the claim text; any other
    /// state shows it disabled with different text. The isEnabled checks rewrite the label only
    /// when the enabled flag actually flips.
    /// </summary>
    private void UpdateButton()
    {
        if (this.missionInfo.state == MissionState.Undone)
        {
            if (this.receivedButtonGO.activeInHierarchy == true)
            {
                this.receivedButtonGO.SetActive(false);
            }
        }
        else
        {
            if (this.receivedButtonGO.activeInHierarchy == false)
            {
                this.receivedButtonGO.SetActive(true);
            }
            if (this.missionInfo.state == MissionState.Done)
            {
                if (this.receivedButton.isEnabled == false)
                {
                    this.receivedButton.isEnabled = true;
                    this.receivedLabel.text = XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_2");
                }
            }
            else
            {
                if (this.receivedButton.isEnabled == true)
                {
                    this.receivedButton.isEnabled = false;
                    this.receivedLabel.text = XLocalization.Translator.Localize("UI_EVENTCONTENTITEMSHOW");
                }
            }
        }
    }

    /// <summary>
    /// A reward type with no case grants nothing, but the level is still marked Received and the
    /// event counter still goes up.
    /// </summary>
    public void ReceiveReward()
    {
        switch (this.missionInfo.reward.type)
        {
            case MissionRewardType.Coin:
                // Gold is reread from storage, defaulting to 500, before adding. The new total
                // passed to GoldChange is therefore the stored value plus rewardCount.
                GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                TalkingDataAnalytics.CurrencyReward(this.missionInfo.reward.rewardCount, true, XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_13") + (string)this.missionData.missionName);
                Interface.GoldChange(GameData.goldCount + this.missionInfo.reward.rewardCount, false, null);
                break;
            case MissionRewardType.Diamond:
                // Diamonds follow the same pattern, with a stored default of 20.
                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                TalkingDataAnalytics.CurrencyReward(this.missionInfo.reward.rewardCount, false, XLocalization.Translator.Localize("MISSIONSHOWCONTROLLER_13") + (string)this.missionData.missionName);
                Interface.DiamondChange(GameData.diamondCount + this.missionInfo.reward.rewardCount, false, null);
                break;
            case MissionRewardType.Performance:
                this.propSelectedInfo.AddPropsCount(PropType.Performance, this.missionInfo.reward.rewardCount, true, null);
                TalkingDataAnalytics.ItemPurchase(PropType.Performance, this.missionInfo.reward.rewardCount, null);
                break;
            case MissionRewardType.Reserve:
                this.propSelectedInfo.AddPropsCount(PropType.Reserve, this.missionInfo.reward.rewardCount, true, null);
                TalkingDataAnalytics.ItemPurchase(PropType.Reserve, this.missionInfo.reward.rewardCount, null);
                break;
            case MissionRewardType.RevivalSprint:
                this.propSelectedInfo.AddPropsCount(PropType.RevivalSprint, this.missionInfo.reward.rewardCount, true, null);
                TalkingDataAnalytics.ItemPurchase(PropType.RevivalSprint, this.missionInfo.reward.rewardCount, null);
                break;
            case MissionRewardType.Shield:
                this.propSelectedInfo.AddPropsCount(PropType.Shield, this.missionInfo.reward.rewardCount, true, null);
                TalkingDataAnalytics.ItemPurchase(PropType.Shield, this.missionInfo.reward.rewardCount, null);
                break;
            case MissionRewardType.StartSprint:
                this.propSelectedInfo.AddPropsCount(PropType.StartSprint, this.missionInfo.reward.rewardCount, true, null);
                TalkingDataAnalytics.ItemPurchase(PropType.StartSprint, this.missionInfo.reward.rewardCount, null);
                break;
            default:
                break;
        }

        this.missionInfo.state = MissionState.Received;

        // If another level follows, missionLevel becomes the GameData.missionDatas entry's level
        // plus one. The new level counts as Done at once if exeCount already meets its totalCount:
        // for example, exeCount 12 against a next totalCount of 10 gives Done. On the next frame,
        // UpdateMissionInfo sees the new level and rebuilds the labels.
        if (this.missionData.missionLevel < this.missionData.missinInfo.Length - 1)
        {
            this.missionData.missionLevel = GameData.missionDatas[this.missionData.missionIndex].missionLevel + 1;
            if (this.missionData.exeCount < this.missionData.missinInfo[this.missionData.missionLevel].totalCount)
            {
                GameData.missionDatas[this.missionData.missionIndex].state = MissionState.Undone;
            }
            else
            {
                GameData.missionDatas[this.missionData.missionIndex].state = MissionState.Done;
            }

            // The slide animation plays from the MissionChange callback, whatever the bool it
            // receives.
            Interface.MissionChange(this.missionData.missionIndex, this.missionData.missionLevel, this.missionData.exeCount, GameData.missionDatas[this.missionData.missionIndex].state, delegate(bool ondone)
            {
                PlayUpdateAnimation();
            });
        }
        else
        {
            // On the last level, the Received state is saved. Add_Up writes GameData.missionDatas
            // and the key "Mission{index}State" and notifies Interface. Daily writes
            // GameData.dailyMissionDatas at this.missionIndex and a key such as
            // "DailyMission2State".
            if (this.missionData.type == MissionType.Add_Up)
            {
                GameData.missionDatas[this.missionData.missionIndex].state = this.missionInfo.state;
                CommonUtil.SetDataInt("Mission" + this.missionData.missionIndex + "State", (int)this.missionInfo.state, true);
                Interface.MissionStateChange(this.missionData.missionIndex, this.missionInfo.state, null);
            }
            else
            {
                GameData.dailyMissionDatas[this.missionIndex].missionData.state = this.missionInfo.state;
                CommonUtil.SetDataInt("DailyMission" + this.missionIndex + "State", (int)this.missionInfo.state, true);
            }
        }

        // Each claim adds 1 to the mission event counter or the daily mission event counter,
        // depending on the type.
        EventController.instance.CollectDataByType((this.missionData.type == MissionType.Add_Up ? EventContentType.MissionEvent : EventContentType.DailyMissionEvent), 1);

        SoundManager.instance.PlayBuySuccess();
    }

    /// <summary>
    /// Slides the row to local y -500 over 0.5 s. iTween then calls EndAnimation by name, so
    /// renaming that method breaks the chain.
    /// </summary>
    private void PlayUpdateAnimation()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -500f, "islocal", true, "time", 0.5f, "oncomplete", "EndAnimation"));
    }

    private void EndAnimation()
    {
        // Jumps the row to y 500, also zeroing x and z, and slides it back to 0, so the row drops
        // out and then returns from above.
        this.gameObject.transform.localPosition = new Vector3(0, 500, 0);
        iTween.MoveTo(this.gameObject, iTween.Hash("y", 0f, "islocal", true, "time", 0.5f));
    }
}
