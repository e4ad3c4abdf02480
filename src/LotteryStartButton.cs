/*
 * Runs a lottery of lotteryCount awards after charging lotteryCostInfo. Start computes the
 * top-level weights from lotteryDatas once. Each draw picks an award category by weight, builds a
 * second weight table for that category and picks an item from it. The result is added to
 * lotteryController.lotteryAwardDatas, and CalculatAward is called at the end. At most one motor
 * award is allowed per run.
 */
using UnityEngine;

public class LotteryStartButton : MonoBehaviour
{
    public UI.LotteryController lotteryController;
    public CostInfo lotteryCostInfo;
    public int lotteryCount;
    public LotteryData[] lotteryDatas;

    private int[] Probabilities;
    private int[] LevelProbabilities;
    private int[] MotorProbabilities;
    public UILabel costLabel;

    /// <summary>
    /// This is set as a side effect of building the motor weights and is read by LotteryAward right
    /// after. It therefore reflects the most recently picked motor category.
    /// </summary>
    private bool allMotorProbabilitiesZero = true;

    // Use this for initialization
    void Start()
    {
        InitProbabilities();
        ShowLotteryInfo();
    }

    private void InitProbabilities()
    {
        Probabilities = new int[lotteryDatas.Length];
        for (int i = 0; i < Probabilities.Length; i++)
        {
            Probabilities[i] = lotteryDatas[i].probabilities;
            // The weights are fixed at Start, so buying the last item later, while this object
            // exists, does not zero the motor weight.
            if (lotteryDatas[i].type == LotteryAwardType.Motor && MotorShowController.instance.isAllBought()) // 所有车辆履带都被购买后，不再抽取赛车
            {
                Probabilities[i] = 0;
            }
        }
    }

    private int[] InitLevelAndMotorProbabilities(int lotteryIndex)
    {
        if (lotteryDatas[lotteryIndex].type == LotteryAwardType.Motor)
        {
            MotorProbabilities = new int[lotteryDatas[lotteryIndex].motorLotteryData.Length];
            for (int i = 0; i < MotorProbabilities.Length; i++)
            {
                // Motor weights are indexed in step with GameData.motorDatas, so motorLotteryData
                // must not be longer than motorDatas.
                if (!GameData.motorDatas[i].isLock && !GameData.motorDatas[i].isHired)//未解锁的且未购买的赛车不抽
                {
                    MotorProbabilities[i] = 0;
                }
                else
                {
                    MotorProbabilities[i] = lotteryDatas[lotteryIndex].motorLotteryData[i].probabilities;
                }

            }

            // The flag is reset at each step, but the loop stops at the first non-zero weight. It
            // ends false if any weight is non-zero and true only if all are zero.
            for (int i = 0; i < MotorProbabilities.Length; i++)
            {
                allMotorProbabilitiesZero = true;
                if (MotorProbabilities[i] != 0)
                {
                    allMotorProbabilitiesZero = false;
                    break;
                }
            }

            // If the second-to-last motor can be drawn, the last one is excluded; for example,
            // weights {5,0,3,4} become {5,0,3,0}. This needs at least two motor entries.
            if (MotorProbabilities[MotorProbabilities.Length - 2] != 0)
            {
                MotorProbabilities[MotorProbabilities.Length - 1] = 0;
            }

            return MotorProbabilities;
        }
        else
        {
            LevelProbabilities = new int[lotteryDatas[lotteryIndex].lotteryLevelData.Length];
            for (int i = 0; i < LevelProbabilities.Length; i++)
            {
                LevelProbabilities[i] = lotteryDatas[lotteryIndex].lotteryLevelData[i].probabilities;
            }
            return LevelProbabilities;
        }
    }

    private void ShowLotteryInfo()
    {
        if (lotteryCostInfo.Value == 0)
        {
            costLabel.text = XLocalization.Translator.Localize("LOTTERYSTARTBUTTON");
        }
        else
        {
            lotteryCostInfo.UpdateLabel(costLabel);
        }
    }

    public void StartLottery()
    {
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        lotteryController.lotteryAwardDatas.Clear();
        // The award list is cleared before charging. The callback does not check its flag, so any
        // call to it leads to CostSuccess.
        lotteryCostInfo.Cost(gameObject, (onDone) => { CostSuccess(); });
    }

    public void CostSuccess()
    {
        SoundManager.instance.PlayBuySuccess();
        // Any other cost type leaves currentLotteryType as it was.
        if (this.lotteryCostInfo.type == CostType.Diamond)
        {
            UI.LotteryAwardShowController.currentLotteryType = LotteryType.DiamondLottery;
        }
        else if (this.lotteryCostInfo.type == CostType.Gold)
        {
            UI.LotteryAwardShowController.currentLotteryType = LotteryType.GoldLottery;
        }
        this.LotteryAward();
    }

    private void LotteryAward()
    {
        bool haveMotor = false;
        for (int i = 0; i < lotteryCount; i++)
        {
            int lotteryIndex = CommonUtil.ChooseProbabilities(Probabilities);
            // The second weight table is rebuilt for every pick, even when the pick is later
            // rejected.
            int levelAwardIndex = CommonUtil.ChooseProbabilities(InitLevelAndMotorProbabilities(lotteryIndex));
            if (lotteryDatas[lotteryIndex].type == LotteryAwardType.Motor)
            {
                // A second motor, or a motor when no motor can be drawn, is thrown away and i is
                // stepped back so the draw repeats. This keeps the number of added awards equal to
                // lotteryCount.
                if (!haveMotor && !allMotorProbabilitiesZero)
                {
                    lotteryController.lotteryAwardDatas.Add(new UI.LotteryAwardData(LotteryAwardType.Motor, levelAwardIndex));
                    haveMotor = true;
                }
                else
                {
                    i--;
                    continue;
                }
            }
            else
            {
                // For non-motor awards the picked index selects the amount from lotteryLevelData,
                // while motor awards store the index itself.
                lotteryController.lotteryAwardDatas.Add(
                    new UI.LotteryAwardData(
                        lotteryDatas[lotteryIndex].type,
                        lotteryDatas[lotteryIndex].lotteryLevelData[levelAwardIndex].lotteryLevelCount));
            }
        }

        lotteryController.CalculatAward(lotteryCostInfo);
    }
}
