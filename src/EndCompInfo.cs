/*
 * Settles a finished competition run when this results panel becomes active, then shows the
 * result. OnEnable works out the coin reward and rank, resets and plays the win animation, and
 * counts the time and coin labels up with tweens. It then reports the result to the server in two
 * chained calls. Every step reads and writes the shared GameData state. The GetCoinCount field is
 * filled by CalculateResult and is then read by the coin tween, the server call and
 * ReceiveDoubleGold, so CalculateResult has to run first.
 */
using UnityEngine;
using XLocalization;

public class EndCompInfo : MonoBehaviour
{
    public GameObject successGO;
    public GameObject successLabel;
    public GameObject successBG;
    public GameObject successLight;
    public GameObject successStars;

    public UISprite sprRank;    //排名图片
    public UILabel labClassicTIme;  //经典赛通关时间显示
    public UILabel labFenceCurrentTime;  //极限赛本次竞赛时间显示
    public UILabel labFenceBestTime;    //极限赛历史最快时间显示
    public UILabel coinCountLabel;  //通关所奖励的奖励

    public GameObject backButton;   //返回按钮

    public GameObject restartButton;    //重新挑战按钮

    public GameObject[] lights;  //灯光

    public GameObject goReceiveDouble;  //双倍领取按钮
    public GameObject goClassic;    //经典赛弹窗
    public GameObject goFence;      //极限赛弹窗

    /// <summary>
    /// Coins earned this run. CalculateResult rebuilds this on every enable, and it stays unchanged
    /// until the next enable.
    /// </summary>
    private int GetCoinCount;   //通关获得的金币数

    #region 外部调用

    private void OnEnable()
    {
        // With no selected level there is nothing to settle, so the panel stays in whatever state
        // it was left in.
        if (GameData.selectedLevel == null)
            return;

        // Must run before the display and server steps. It sets GetCoinCount and playerRank, and
        // the label tween and the post below both read them.
        CalculateResult();

        InitAnimation();

        InitLabel();

        ShowSuccessAnimation();

        ShowCountLabel();

        ShowButton();

        // The last argument is 1 only for first place. A second request is made only if this one
        // succeeds, and a failure at either stage shows the Timeout dialog.
        Interface.PostCompetitionInfo(true, GameData.selectedComp.actId, GameData.selectedLevel.OverTime, GameData.selectedMotor.motorIndex, GameData.selectedLevel.playerRank == 1 ? 1 : 0, delegate(bool ondone1)
        {
            if (ondone1)
            {
                // Balances are reloaded from local storage (defaults 500 and 20) so that the gold
                // total sent is the stored balance plus this run's coins.
                GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                Interface.CompetitionEnd(true, GameData.goldCount + GetCoinCount, GameData.diamondCount, GameData.selectedMotor.motorIndex, GameData.selectedWeapon.weaponIndex, delegate(bool ondone2)
                {
                    if (!ondone2)
                        DialogRootController.instance.ShowDialog(DialogType.Timeout);
                    else
                    {
                        //游戏币获得事件
                        TalkingDataAnalytics.CurrencyReward(GetCoinCount, true, "S:" + GameData.selectedLevel.seasonIndex + ",L:" + GameData.selectedLevel.levelIndex + ",T:" + GameData.selectedLevel.levelType.ToString() + ",N:" + GameData.selectedLevel.levelName);

                        // On success the CompetitionEnd offer point is shown and mission counts
                        // are refreshed.
                        UI.DynamicSpreeController.instance.ShowSpreeByPointIndex((int)SpreePointIndex.CompetitionEnd);
                        Interface.MissionCountChange(null);
                    }
                });
            }
            else
                DialogRootController.instance.ShowDialog(DialogType.Timeout);
        });
    }

    /// <summary>
    /// 计算结果，作为监控的结算点
    /// </summary>
    private void CalculateResult()
    {
        // Reset first because the field keeps its value from the previous time the panel was
        // enabled.
        GetCoinCount = 0;
        RecordRank();
        GetCoinCount += GameData.selectedLevel.GetCoinCount;
        MissionDataCollector.CollectCoinGet(GameData.selectedLevel.GetCoinCount);

        // Example: rank 2 (80) plus 30 pickup coins, 2 rollers (14), 1 spiral (8) and 3 knocks
        // (15) gives 147 before the damage bonus.
        GetCoinCount += GameData.selectedLevel.RollerCount * 7;
        MissionDataCollector.CollectRoller(GameData.selectedLevel.RollerCount);

        GetCoinCount += GameData.selectedLevel.SpiralCount * 8;
        MissionDataCollector.CollectSpiral(GameData.selectedLevel.SpiralCount);

        GetCoinCount += GameData.selectedLevel.KnockedCount * 5;
        MissionDataCollector.CollectKnocked(GameData.selectedLevel.KnockedCount);

        // Adds a flat 25 only when no damage was taken, so the example above becomes 172.
        GetCoinCount += GameData.selectedLevel.DamageCount <= 0 ? 25 : 0;

        if (GameData.selectedProp.isCoin)
        {
            // The prop raises the total by coinValue percent and the int cast truncates it, so 172
            // with coinValue 50 gives 258.
            GetCoinCount = (int)(GetCoinCount * (1 + GameData.selectedProp.coinValue / 100.0f));
        }

        AllMissionsController.instance.UpdateAllMissions();//立即发放，无任何条件
    }

    #endregion 外部调用

    private void RecordRank()
    {
        // Only ranks 1 to 3 get a bonus (100, 80, 60), and any other rank adds nothing.
        switch (GameData.selectedLevel.OverRank)
        {
            case 1:
                GetCoinCount += 100;
                break;

            case 2:
                GetCoinCount += 80;
                break;

            case 3:
                GetCoinCount += 60;
                break;
        }

        // OverRank is copied to playerRank here, and OnEnable later reads playerRank to build the
        // first-place flag.
        GameData.selectedLevel.playerRank = GameData.selectedLevel.OverRank;

        if (GameData.selectedLevel.playerRank == 1)//记录玩家挑战每日赛通关的情况
        {
            MissionDataCollector.CollectDailyPassLevel(1);
        }
    }

    /// <summary>
    /// 初始化动画
    /// </summary>
    private void InitAnimation()
    {
        // Stops running tweens so loops from an earlier showing, such as the moving lights, do not
        // carry on while everything is hidden.
        iTween.Stop();

        successGO.SetActive(false);
        successLabel.SetActive(false);
        successLight.SetActive(false);
        successBG.SetActive(false);
        successStars.SetActive(false);

        backButton.SetActive(false);
        restartButton.SetActive(false);

        for (int i = 0; i < lights.Length; i++)
            lights[i].SetActive(false);

        goReceiveDouble.SetActive(false);
    }

    /// <summary>
    /// 初始化时间
    /// </summary>
    private void InitLabel()
    {
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.CompetitionClassic:
                goFence.SetActive(false);
                goClassic.SetActive(true);
                //经典赛
                sprRank.spriteName = UI.UIInfo.GetRankSpriteName(GameData.selectedLevel.OverRank);
                labClassicTIme.text = CommonUtil.GetFormatTime(0);
                break;

            case LevelType.CompetitionFence:
                //极限赛
                goFence.SetActive(true);
                goClassic.SetActive(false);
                labFenceCurrentTime.text = CommonUtil.GetFormatTime(0);
                labFenceBestTime.text = CommonUtil.GetFormatTime(GameData.selectedComp.recordTime);
                break;
        }

        coinCountLabel.text = "0";
    }

    private void ShowSuccessAnimation()
    {
        iTween.Stop();

        SoundManager.instance.PlayGameWin();

        successGO.SetActive(true);
        successLabel.SetActive(true);
        TalkingDataAnalytics.CompletedLevel(GameData.selectedLevel);

        // Cancels a pending call so that quickly re-enabling the panel does not queue two delayed
        // background reveals.
        if (IsInvoking("ShowSuccessBG"))
            CancelInvoke("ShowSuccessBG");
        Invoke("ShowSuccessBG", 0.5f);

        // Ranks above 3 are flagged as failed for statistics, even though the win sequence still
        // plays.
        if (GameData.selectedLevel.OverRank > 3)
            GameData.selectedLevel.isFail = true; //数据统计项  失败标记
        else
            GameData.selectedLevel.isFail = false;
    }

    /// <summary>
    /// Runs 0.5 s after ShowSuccessAnimation. It reveals the background and then chains straight
    /// into the light reveal.
    /// </summary>
    public void ShowSuccessBG()
    {
        successBG.SetActive(true);
        iTween.PunchScale(successBG, iTween.Hash("x", 2f, "y", 2f, "time", 0.5f, "ignoretimescale", true));
        ShowSuccessLight();
    }

    public void ShowSuccessLight()
    {
        successLight.SetActive(true);
        iTween.PunchScale(successLight, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.5f, "ignoretimescale", true));
        successStars.SetActive(true);
    }

    /// <summary>
    /// 显示数目
    /// </summary>
    public void ShowCountLabel()
    {
        // Both tweens ignore time scale so they still run if the game is paused. The coin count
        // starts 0.3 s after the time count.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.0f, "to", GameData.selectedLevel.OverTime, "onupdate", "UpdateTime", "ignoretimescale", true));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", GetCoinCount, "onupdate", "UpdateCoinCount", "delay", 0.3f, "ignoretimescale", true));
        // The double-reward button appears for ranks 1 to 3 only.
        if (GameData.selectedLevel.OverRank <= 3)//通关前三名给予双倍金币奖励
            goReceiveDouble.SetActive(true);
        else
            goReceiveDouble.SetActive(false);
    }

    public void UpdateTime(float time)
    {
        // Only the label of the active mode is updated, and other level types leave both labels
        // untouched.
        switch (GameData.selectedLevel.levelType)
        {
            case LevelType.CompetitionClassic:
                labClassicTIme.text = CommonUtil.GetFormatTime(time);
                break;

            case LevelType.CompetitionFence:
                labFenceCurrentTime.text = CommonUtil.GetFormatTime(time);
                break;
        }
    }

    public void UpdateCoinCount(int count)
    {
        coinCountLabel.text = count + "";
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    public void ShowButton()
    {
        // Needs at least two entries in lights. The two lights sweep in opposite directions
        // between x 1200 and -1200 every 2 s, looping forever.
        lights[0].SetActive(true);
        lights[0].transform.localPosition = new Vector3(1200, lights[0].transform.localPosition.y, 0);
        iTween.MoveTo(lights[0], iTween.Hash("x", -1200f, "time", 2f, "islocal", true, "looptype", "loop", "ignoretimescale", true));

        lights[1].SetActive(true);
        lights[1].transform.localPosition = new Vector3(-1200, lights[1].transform.localPosition.y, 0);
        iTween.MoveTo(lights[1], iTween.Hash("x", 1200f, "time", 2f, "islocal", true, "looptype", "loop", "ignoretimescale", true));

        backButton.SetActive(true);
        restartButton.SetActive(true);
    }

    /// <summary>
    /// 领取双倍
    /// </summary>
    public void ReceiveDoubleGold()
    {
        // The base amount was already included in the CompetitionEnd call, so this adds a second
        // copy; the label counts from N up to 2N.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", GetCoinCount, "to", GetCoinCount * 2, "onupdate", "UpdateCoinCount", "ignoretimescale", true));

        TalkingDataAnalytics.CurrencyReward(GetCoinCount, true, Translator.Localize("ENDCOMPINFO"));

        // Reloads stored gold before adding so the value sent is based on the persisted balance.
        // Hiding the button afterwards stops a second claim from it.
        GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
        GameData.goldCount += GetCoinCount;
        Interface.GoldChange(GameData.goldCount, false);
        goReceiveDouble.SetActive(false);
    }
}
