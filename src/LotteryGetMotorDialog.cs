using UnityEngine;

/// <summary>
/// Shows the motor a draw won; closing it goes back to the results, which go on revealing.
/// </summary>
public class LotteryGetMotorDialog : MonoBehaviour
{
	public static int motorIndex;

	public UILabel labName;
	public UISprite sprIcon;

	void OnEnable()
	{
		labName.text = CommonUtil.GetMotorNameByMotorId(motorIndex);
		sprIcon.spriteName = UI.UIInfo.GetMotorIconName(motorIndex);
	}

	public void Close()
	{
		DialogRootController.instance.CloseDialog();
		DialogRootController.instance.ShowDialog(DialogType.LotteryAward);
	}
}
