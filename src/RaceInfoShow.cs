/*
 * Drives the race HUD from the shared level state in `GameData.selectedLevel`. OnEnable sets which
 * buttons are visible, fills every label once through InitRaceInfo, and then runs Update at once.
 * Each frame after that, Update refreshes time, lap, rank, reset button, nitro bars, speed and
 * wrong-way marker, but only once the race has started and a level is selected, and for
 * multiplayer levels only while the network is connected. Short tips (lap, elimination, collect,
 * wrong way) all follow one pattern: cancel the pending hide, remove a leftover fade, set alpha to
 * 1, then Invoke a hide that fades the tip out over 0.5 s.
 */
using UnityEngine;
using XLocalization;

public class RaceInfoShow : MonoBehaviour
{
    public UILabel speedLabel;
    public UILabel lapLabel;
    public UILabel lapInfoLabel;
    public UILabel timeWithLapLabel;
    public UILabel onlyTimeLabel;
    public UILabel rankLabel;
    public UILabel rankInfoLabel;
    public UILabel collectInfoLabel;
    public GameObject lapAndTime;
    public GameObject onlyTime;
    public GameObject resetButton;
    public GameObject attackButton;
    public GameObject modeButton;


    public GameObject shieldButton;
    public GameObject addNitroButton;


    public UISlider nitrogenSingleSlider;
    public UISlider nitrogenDoubleSlider;
    public GameObject wrongWayTag;
    public GameObject warningTip;

    public UILabel countDownLabel;
    public UILabel errorWayLabel;
    public UILabel lapTipLabel;
    public GameObject eliminateTip;
    public UILabel eliminateTipCountLabel;
    public UILabel eliminateTipLabel;
    public UILabel modeTipLabel;

    /// <summary>
    /// These caches start at -1, which no real value matches, so the first Update always writes the
    /// labels; after that a label is rewritten only when its value changes.
    /// </summary>
    private int currentLap = -1;
    private int currentRank = -1;
    private int playerCount = -1;
    /// <summary>
    /// Holds the last whole second that was sounded, so the elimination countdown sound plays once
    /// per displayed second and not once per frame.
    /// </summary>
    private int currentCountDownTime = -1;


    void OnEnable()
    {
        // The guide scene hides the mode, attack, shield and nitro buttons. Elsewhere they are
        // shown, except the attack button, which is shown only when auto attack is off. The attack
        // button may be unassigned, so it is checked for null.
        if (GameData.isInGuideScene)
        {
            modeButton.SetActive(false);
            if (attackButton != null)
            {
                attackButton.SetActive(false);
            }
            shieldButton.SetActive(false);
            addNitroButton.SetActive(false);
           }
        else
        {
            modeButton.SetActive(true);
            if (attackButton != null)
            {
                attackButton.SetActive(!GameData.isAutoAttack);
            }

            shieldButton.SetActive(true);
            addNitroButton.SetActive(true);

        }
        ShowWarningTip(GameData.isWarning);

        InitRaceInfo();
        // Called directly so the labels match the current state on the first enabled frame and do
        // not wait for the next Update.
        Update();
    }
    void Update()
    {
        // Because of short-circuiting, CheckConnect runs only after the first two tests pass.
        // While a multiplayer level is disconnected, it shows the no-connection dialog again on
        // every frame and skips all refreshes.
        if (!GameData.isStartToPlay || GameData.selectedLevel == null || CheckConnect())
        {
            return;
        }

        UpdateTime();
        UpdateLap();
        UpateRank();
        UpdateReset();
        UpdateNitrogen();
        UpdateSpeed();
        UpdateWrongWay();
    }

    private void InitRaceInfo()
    {
        if (!GameData.isStartToPlay || GameData.selectedLevel == null)
        {
            return;
        }
        // Lap-based level types show the lap-and-time panel and knockout types show the time-only
        // panel. Any other type leaves both panels as they are, but still fills the rank, speed
        // and nitro parts below.
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.Classic:
            case LevelType.Fence:
            case LevelType.Guide:
            case LevelType.CompetitionClassic:
            case LevelType.MultiplayerClassic:
            case LevelType.CompetitionFence:
                lapAndTime.SetActive(true);
                onlyTime.SetActive(false);
                lapLabel.text = GameData.selectedLevel.CurrentLap + string.Empty;
                lapInfoLabel.text = " / " + GameData.selectedLevel.lapCount + XLocalization.Translator.Localize("RACEINFOSHOW");
                timeWithLapLabel.text = CommonUtil.GetFormatTime(GameData.selectedLevel.CurrentTime);
                break;
            case LevelType.Knockout:
            case LevelType.MultiplayerKnockout:
                 lapAndTime.SetActive(false);
                 onlyTime.SetActive(true);
                onlyTimeLabel.text = CommonUtil.GetFormatTime(GameData.selectedLevel.CurrentTime);
                break;
            default:
                break;
        }
        rankLabel.text = GameData.selectedLevel.CurrentRank + string.Empty;
        rankInfoLabel.text = " / " + GameData.selectedLevel.CurrentPlayerCount + XLocalization.Translator.Localize("RACEINFOSHOW_1");

        speedLabel.text = GameData.selectedLevel.CurrentSpeed + string.Empty;
        collectInfoLabel.text = string.Empty;
        collectInfoLabel.gameObject.SetActive(false);
        countDownLabel.gameObject.SetActive(false);
        errorWayLabel.gameObject.SetActive(false);
        lapTipLabel.gameObject.SetActive(false);
        eliminateTip.SetActive(false);
        // Nitro above 100 overflows into the second slider. For example, 60 gives 0.6 and 0, and
        // 150 gives 1 and 0.5. Here the sliders are set directly; UpdateNitrogen then eases toward
        // the same targets.
        if (GameData.selectedLevel.CurrentNitrogenCount <= 100f)
        {
            nitrogenSingleSlider.value = GameData.selectedLevel.CurrentNitrogenCount / 100f;
            nitrogenDoubleSlider.value = 0f;
        }
        else
        {
            nitrogenSingleSlider.value = 1f;
            nitrogenDoubleSlider.value = (GameData.selectedLevel.CurrentNitrogenCount - 100f) / 100f;
        }
        modeTipLabel.text = UI.UIInfo.GetLevelTypeName(GameData.selectedLevel.levelType);
    }
    private void UpdateTime()
    {
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.Classic:
            case LevelType.Fence:
            case LevelType.Guide:
            case LevelType.CompetitionClassic:
            case LevelType.MultiplayerClassic:
            case LevelType.CompetitionFence:
                timeWithLapLabel.text = CommonUtil.GetFormatTime(GameData.selectedLevel.CurrentTime);
                break;
            case LevelType.Knockout:
            case LevelType.MultiplayerKnockout:
                // During prewarm the timer shows localized text in white instead of the countdown.
                if (GameData.selectedLevel.isPrewarm)
                {
                    onlyTimeLabel.color = Color.white;
                    onlyTimeLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_2");
                }
                else
                {
                    onlyTimeLabel.text = CommonUtil.GetFormatTime(GameData.selectedLevel.CurrentCountDownTime);

                    if (GameData.selectedLevel.CurrentCountDownTime <= 10f)
                    {
                        if (!countDownLabel.gameObject.activeInHierarchy)
                        {
                            countDownLabel.gameObject.SetActive(true);

                        }
                        // Truncating and adding 1 rounds the remaining time up for display: 9.3 s
                        // shows 10, and 0.2 s shows 1.
                        countDownLabel.text = (int)GameData.selectedLevel.CurrentCountDownTime + 1 + XLocalization.Translator.Localize("UI_UIINFO_25");
                    }
                    else
                    {
                        if (countDownLabel.gameObject.activeInHierarchy)
                        {
                            countDownLabel.gameObject.SetActive(false);
                        }
                    }

                    // Rank equal to player count means the player is in last place, so the timer
                    // and countdown turn red; any other rank resets them to white.
                    if (GameData.selectedLevel.CurrentRank == GameData.selectedLevel.CurrentPlayerCount)
                    {
                        onlyTimeLabel.color = Color.red;
                        countDownLabel.color = Color.red;
                    }
                    else
                    {
                        onlyTimeLabel.color = Color.white;
                        countDownLabel.color = Color.white;
                    }



                    // The tick sound plays only in the last 10 seconds, and only when the player
                    // is last or two players remain. It fires when the rounded-up second changes:
                    // 4.2 s becomes 5 and plays the regular tick, 2.5 s becomes 3 and plays the
                    // end sound, and values 2 and 1 play nothing.
                    if ((GameData.selectedLevel.CurrentCountDownTime <= 10f)
                        && ((GameData.selectedLevel.CurrentRank == GameData.selectedLevel.CurrentPlayerCount)
                        || (GameData.selectedLevel.CurrentPlayerCount == 2)))
                    {
                        if (currentCountDownTime != (int)GameData.selectedLevel.CurrentCountDownTime + 1)
                        {
                            currentCountDownTime = (int)GameData.selectedLevel.CurrentCountDownTime + 1;
                            if (currentCountDownTime > 3)
                            {
                                SoundManager.instance.PlayCountDownElimination();
                            }
                            else if (currentCountDownTime == 3)
                            {
                                SoundManager.instance.PlayCountDownEliminationOver();
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the elimination banner: `rankCount` is turned into words by CommonUtil.GetChineseNum
    /// between two localized strings, and `isKilled` picks one of two messages. The banner stays
    /// fully visible for 1 s, then HideEliminateTip fades it.
    /// </summary>
    public void ShowEliminateTip(int rankCount, bool isKilled)
    {
        // Cancelling the pending hide lets a quick second call restart the full 1 s display.
        if (IsInvoking("HideEliminateTip"))
        {
            CancelInvoke("HideEliminateTip");
        }
        if (!eliminateTip.activeInHierarchy)
        {
            eliminateTip.SetActive(true);
        }
        // A TweenAlpha left on the label by an earlier fade is removed so it cannot keep pulling
        // alpha toward 0 after alpha is reset to 1 below.
        if (eliminateTipCountLabel.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(eliminateTipCountLabel.gameObject.GetComponent<TweenAlpha>());
        }
        if (eliminateTipLabel.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(eliminateTipLabel.gameObject.GetComponent<TweenAlpha>());
        }
        SoundManager.instance.PlayElimination();
        eliminateTipCountLabel.text = XLocalization.Translator.Localize("REWARDRECEIVEBUTON") + CommonUtil.GetChineseNum(rankCount) + XLocalization.Translator.Localize("UI_LEVELINFO_3");
        eliminateTipCountLabel.alpha = 1f;
        if (isKilled)
        {
            eliminateTipLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_3");
        }
        else
        {
            eliminateTipLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_4");
        }
        eliminateTipLabel.alpha = 1f;
        Invoke("HideEliminateTip", 1.0f);
    }

    public void HideEliminateTip()
    {
        // Only fades alpha to 0 over 0.5 s; the tip object stays active, and the next
        // ShowEliminateTip resets alpha and removes these tweens.
        TweenAlpha.Begin(eliminateTipLabel.gameObject, 0.5f, 0f);
        TweenAlpha.Begin(eliminateTipCountLabel.gameObject, 0.5f, 0f);
    }

    private void UpdateLap()
    {
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.Classic:
            case LevelType.Fence:
            case LevelType.Guide:
            case LevelType.CompetitionClassic:
            case LevelType.MultiplayerClassic:
            case LevelType.CompetitionFence:
                // Only a change of lap updates the label and shows the lap tip, so the tip appears
                // once per lap.
                if (currentLap != GameData.selectedLevel.CurrentLap)
                {
                    currentLap = GameData.selectedLevel.CurrentLap;
                    lapLabel.text = GameData.selectedLevel.CurrentLap + string.Empty;  
                    ShowLapTip();
                }
                break;
            default:
                break;
        }
    }

    private void ShowLapTip()
    {
        // Example with lapCount 3: on lap 2 remaining is 1, and the default text is built with 2;
        // on lap 3 remaining is 0, and the RACEINFOSHOW_5 text is used. No tip shows on lap 1 or
        // once CurrentLap is past lapCount.
        int remainingLapCount = GameData.selectedLevel.lapCount - GameData.selectedLevel.CurrentLap;
        if (GameData.selectedLevel.CurrentLap > 1 && remainingLapCount >= 0)
        {
            switch (remainingLapCount)
            {
                case 0:
                    lapTipLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_5");
                    break;
                default:
                    lapTipLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_6") + CommonUtil.GetChineseNum(remainingLapCount + 1) + XLocalization.Translator.Localize("RACEINFOSHOW_7");
                    break;
            }

            if (IsInvoking("HideLapTip"))
            {
                CancelInvoke("HideLapTip");
            }
            if (!lapTipLabel.gameObject.activeInHierarchy)
            {
                lapTipLabel.gameObject.SetActive(true);
            }
            if (lapTipLabel.gameObject.GetComponent<TweenAlpha>() != null)
            {
                Destroy(lapTipLabel.gameObject.GetComponent<TweenAlpha>());
            }
            lapTipLabel.alpha = 1f;
            Invoke("HideLapTip", 1.0f);
        }
    }

    public void HideLapTip()
    {
        TweenAlpha.Begin(lapTipLabel.gameObject, 0.5f, 0f);
    }

    private void UpateRank()
    {
        // Rank and player count are cached separately, so each label is rewritten only when its
        // own value changes.
        if (currentRank != GameData.selectedLevel.CurrentRank)
        {
            currentRank = GameData.selectedLevel.CurrentRank;
            rankLabel.text = GameData.selectedLevel.CurrentRank + string.Empty;
        }
        if (playerCount != GameData.selectedLevel.CurrentPlayerCount)
        {
            playerCount = GameData.selectedLevel.CurrentPlayerCount;
            rankInfoLabel.text = " / " + GameData.selectedLevel.CurrentPlayerCount + XLocalization.Translator.Localize("RACEINFOSHOW_1");
        }
    }

    private void UpdateReset()
    {
        // The activeInHierarchy checks keep SetActive from being called every frame when the
        // button state has not changed.
        if (GameData.selectedLevel.isResetGame)
        {
            if (!resetButton.activeInHierarchy)
            {
                resetButton.SetActive(true);
            }
        }
        else
        {
            if (resetButton.activeInHierarchy)
            {
                resetButton.SetActive(false);
            }
        }
    }

    private void UpdateNitrogen()
    {
        // Each frame the shown value moves 15% of the remaining distance toward the target, so the
        // bar slides smoothly. While one bar is easing, the other is set at once to 0 or 1.
        if (GameData.selectedLevel.CurrentNitrogenCount <= 100f)
        {
            nitrogenSingleSlider.value = Mathf.Lerp(nitrogenSingleSlider.value, GameData.selectedLevel.CurrentNitrogenCount / 100f, 0.15f);
            nitrogenDoubleSlider.value = 0f;
        }
        else
        {
            nitrogenSingleSlider.value = 1f;
            nitrogenDoubleSlider.value = Mathf.Lerp(nitrogenDoubleSlider.value, (GameData.selectedLevel.CurrentNitrogenCount - 100f) / 100f, 0.15f);
        }
    }

    private void UpdateSpeed()
    {
        // The speed text is refreshed only on every fifth frame.
        if (Time.frameCount % 5 == 0)
        {
            speedLabel.text = GameData.selectedLevel.CurrentSpeed + string.Empty;
        }
    }

    private void UpdateWrongWay()
    {
        if (GameData.selectedLevel.isWrongWay)
        {
            if (!wrongWayTag.activeInHierarchy)
            {
                wrongWayTag.SetActive(true);
            }
        }
        else
        {
            if (wrongWayTag.activeInHierarchy)
            {
                wrongWayTag.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only the two multiplayer level types check the network. A return of true makes Update skip
    /// all HUD refreshes for that frame.
    /// </summary>
    private bool CheckConnect()
    {
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.MultiplayerClassic:
            case LevelType.MultiplayerKnockout:
                if (!Interface.isNetworkConnected())
                {
                    DialogRootController.instance.ShowDialog(DialogType.NoConnection);
                    return true;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Each ShowCollect method puts a localized prefix and the current counter into one shared
    /// label. The closing "[-]" is NGUI markup that ends a colour span.
    /// </summary>
    public void ShowCollectRoller()
    {
        collectInfoLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_8") + GameData.selectedLevel.RollerCount + "[-]";
        ShowCollectInfo();
    }

    public void ShowCollectSpiral()
    {
        collectInfoLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_9") + GameData.selectedLevel.SpiralCount + "[-]";
        ShowCollectInfo();
    }

    public void ShowCollectKnocked()
    {
        collectInfoLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_10") + GameData.selectedLevel.KnockedCount + "[-]";
        ShowCollectInfo();
    }

    public void ShowCollectDamage()
    {
        collectInfoLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_11") + GameData.selectedLevel.DamageCount + "[-]";
        ShowCollectInfo();
    }

    public void ShowCollectGetCoin()
    {
        collectInfoLabel.text = XLocalization.Translator.Localize("RACEINFOSHOW_12") + GameData.selectedLevel.GetCoinCount + "[-]";
        ShowCollectInfo();
    }

    /// <summary>
    /// Also restarts the label's TweenPosition from its beginning, so the label object must carry a
    /// TweenPosition component. The text stays visible for 1.5 s before HideCollectInfo fades it.
    /// </summary>
    public void ShowCollectInfo()
    {
        if (IsInvoking("HideCollectInfo"))
        {
            CancelInvoke("HideCollectInfo");
        }
        if (collectInfoLabel.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(collectInfoLabel.gameObject.GetComponent<TweenAlpha>());
        }
        collectInfoLabel.gameObject.SetActive(true);
        collectInfoLabel.alpha = 1f;
        collectInfoLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        collectInfoLabel.gameObject.GetComponent<TweenPosition>().PlayForward();
        Invoke("HideCollectInfo", 1.5f);
    }

    public void HideCollectInfo()
    {
        TweenAlpha.Begin(collectInfoLabel.gameObject, 0.5f, 0f);
    }

    /// <summary>
    /// Uses the same show pattern as the lap tip: the message stays fully visible for 1 s, then
    /// fades over 0.5 s.
    /// </summary>
    public void ShowErrorWayTip()
    {
        if (IsInvoking("HideErrorWayTip"))
        {
            CancelInvoke("HideErrorWayTip");
        }
        if (!errorWayLabel.gameObject.activeInHierarchy)
        {
            errorWayLabel.gameObject.SetActive(true);
        }
        if (errorWayLabel.gameObject.GetComponent<TweenAlpha>() != null)
        {
            Destroy(errorWayLabel.gameObject.GetComponent<TweenAlpha>());
        }
        errorWayLabel.alpha = 1f;
        Invoke("HideErrorWayTip", 1.0f);

    }

    public void HideErrorWayTip()
    {
        TweenAlpha.Begin(errorWayLabel.gameObject, 0.5f, 0f);
    }
    /// <summary>
    /// Called from OnEnable with `GameData.isWarning`, and callable from outside to toggle the
    /// warning later.
    /// </summary>
    public void ShowWarningTip(bool isShow)
    {
        warningTip.SetActive(isShow);
    }
}
