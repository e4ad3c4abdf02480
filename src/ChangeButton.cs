/*
 * A click flips and saves the auto-attack flag. The attack button shows only in manual mode, and
 * the label text follows the flag.
 */
using UnityEngine;
using XLocalization;

public class ChangeButton : MonoBehaviour {
	
	public UILabel 		showLabel;
	public GameObject	attackButton;

	void Start()
	{
	}
	
	void OnEnable()
	{
		// The label is set on enable as well, because the flag can also be changed by the
		// auto-attack toggle button.
		if(GameData.isAutoAttack)
		{
			showLabel.text = Translator.Localize("CHANGEBUTTON");
		}
		else
		{
			showLabel.text = Translator.Localize("CHANGEBUTTON_1");
		}
	}

	void OnClick()
	{
		GameData.isAutoAttack = GameData.isAutoAttack ? false : true;
		CommonUtil.SetDataBool("isAutoAttack", GameData.isAutoAttack);
		
		attackButton.SetActive(!GameData.isAutoAttack);
		
		if(GameData.isAutoAttack)
		{
			showLabel.text = Translator.Localize("CHANGEBUTTON");
		}
		else
		{
			showLabel.text = Translator.Localize("CHANGEBUTTON_1");
		}
	}
}
