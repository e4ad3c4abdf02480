/*
 * Entry point to multiplayer. The click needs FunctionSwitchController's multiplayer switch to be
 * on, a network connection and a nickname, and it loads the multiplayer reward info before showing
 * the multiplayer menu. instance holds the most recently awakened component. When the nickname is
 * missing, it fetches it and, if one comes back, calls OnClick again to go through the same
 * checks.
 */
using UnityEngine;

public class MuityplayerButton : MonoBehaviour
{
    public static MuityplayerButton instance;
    public GameObject goHotTag;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        goHotTag.SetActive(UI.FunctionSwitchController.instance.IsMultiplayerModeOpened);
        SetEnable(UI.FunctionSwitchController.instance.IsMultiplayerModeOpened);
    }

    private void SetEnable(bool isEnable)
    {
    }
    public void OnClick()
    {
        SoundManager.instance.PlayButtonClickEffect();
        // The switch is read again on every click, so a change made after OnEnable still applies
        // here, although goHotTag is not updated.
        if (!UI.FunctionSwitchController.instance.IsMultiplayerModeOpened)
        {
            UI.FunctionSwitchController.instance.IsSelectedCompetitionMode = false;
            DialogRootController.instance.ShowDialog(DialogType.FunctionTip);
            return;
        }
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }
        if (string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
        {
            Interface.GetNickName(true, (getNickName) =>
                {
                    if (getNickName)
                    {
                        // The nickname is checked again after the fetch. Still empty means the
                        // player is asked to set one; otherwise OnClick runs once more, plays the
                        // click sound a second time and now takes the else branch.
                        if (string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
                        {
                            DialogRootController.instance.ShowDialog(DialogType.EditUserNickname);
                        }
                        else
                        {
                            OnClick();
                        }
                    }
                    else
                    {
                        DialogRootController.instance.ShowDialog(DialogType.Timeout);
                    }
                });
        }
        else
        {
            Interface.GetMultiRewardInfo(true, (isSuccess) =>
            {
                if (isSuccess)
                {
                    MenuRootController.instance.ShowMenu(MenuType.MUILTY_PLAYER);
                }
                else
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);

                }
            }); 
        }
    }
}
