/*
 * The toggle copies GameData.isButtonMode every frame. A click flips the flag and saves it, except
 * in the guide scene.
 */
using UnityEngine;

public class ModeToggleButton : MonoBehaviour
{
	public UIToggle toggle;
	
	void Update () {
		toggle.value = GameData.isButtonMode;
	}
	
	void OnClick () {
        if (GameData.isInGuideScene)
        {
            return;
        }
		GameData.isButtonMode = GameData.isButtonMode ? false : true;
        CommonUtil.SetDataBool("isButtonMode", GameData.isButtonMode);
	}
}
