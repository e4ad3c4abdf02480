/*
 * Submits the code typed into exchangeCode and reacts to the result code the server returns.
 * OnClick strips the spaces, posts the code, and on success rebuilds CompetitionController's
 * exchangeRewards list from exchangeRewardsArray. It then applies each reward locally and swaps
 * the open dialog for the reward dialog, while every failure code only sets labError. OnEnable
 * clears labError so an old message never shows when the panel reopens.
 */
using UnityEngine;
using System.Collections;

public class ExchangeInputOKButton : MonoBehaviour
{

    public UIInput exchangeCode;
    public UILabel labError;

    void OnEnable()
    {
        labError.text = string.Empty;
    }
	
    void OnClick()
    {
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        // Spaces are removed from the field itself, so the player sees the cleaned code. An input
        // made only of spaces becomes empty, and then nothing is posted.
        exchangeCode.value = exchangeCode.value.Replace(" ", string.Empty);
        if (exchangeCode.value.Length>0)
        {
            Interface.PostExchangeCode(true,exchangeCode.value, (code) =>
            {
                switch (code)
                {
                    // A code of -1 shows the timeout dialog and leaves labError unchanged.
                    case -1 :
                        DialogRootController.instance.ShowDialog(DialogType.Timeout);
                        break;
                    case Interface.CodeSuccess ://兑换成功
                        labError.text = string.Empty;
                        // setArrayList runs before the loop, so the display list is built from the
                        // same exchangeRewardsArray that the loop applies. Index i is the reward
                        // type.
                        setArrayList();
                        for (int i = 0; i < CompetitionController.instance.exchangeRewardsArray.Length; i++)
                        {
                            CommonUtil.setLocalRewardByType(i,CompetitionController.instance.exchangeRewardsArray[i]);
                        }
                        DialogRootController.instance.CloseDialog();
                        DialogRootController.instance.ShowDialog(DialogType.ExchangeReward); 		
                        break;
                    case 10018 ://兑换码过期
                        labError.text = XLocalization.Translator.Localize("EXCHANGEINPUTOKBUTTON");
                        break;
                    default ://兑换码无效
                        labError.text = XLocalization.Translator.Localize("EXCHANGEINPUTOKBUTTON_1");
                        break;
                }
            });
        }
    }

    void setArrayList()
    {
        CompetitionController.instance.exchangeRewards = new ArrayList();
        for (int i = 0; i < CompetitionController.instance.exchangeRewardsArray.Length; i++)
        {
            if (CompetitionController.instance.exchangeRewardsArray[i] > 0)
            {
                // Each entry is the type index in lowercase hex followed by getRewardByType's
                // text. For example, index 10 with an amount of 5 gives "a" followed by that text.
                // Amounts of zero or less are skipped.
                CompetitionController.instance.exchangeRewards.Add(i.ToString("x") + CommonUtil.getRewardByType(i, CompetitionController.instance.exchangeRewardsArray[i]));
            }
        }
    }

}
