/*
 * Binds the current login to an email account. Checks run in order: any empty field, email format,
 * password length of 6 to 15 characters, then a matching confirmation. The first failure sets
 * TipsLabel and stops. When all pass, the password is hashed with GetMd5_16 and sent, and
 * isRequseting stays true until the reply.
 */
using UnityEngine;

namespace UI
{
	public class BindingDialogController : MonoBehaviour
	{
		public UIInput Account;
		
		public UIInput Password;
		
		public UIInput ConfirmPassword;
		
		public UILabel TipsLabel;

        void OnEnable()
        {
            TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER");
        }
		
		public void Binding()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			if(UIInfo.IsStringEmpty(Account.value)||UIInfo.IsStringEmpty(Password.value)||UIInfo.IsStringEmpty(ConfirmPassword.value))
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_1");
				
			}
			else if(!UIInfo.CheckEmail(Account.value))
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_2");
				
			}
			else if(Password.value.Length < 6 || Password.value.Length > 15)
			{
				// Length is counted on the raw input, so "12345" (5 characters) fails and 6 to 15
				// characters pass.
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_3");
			
			}
			else if(!Password.value.Equals(ConfirmPassword.value))
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_4");
				
			}
			else
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_5");
				
				AccountLoginController.instance.isRequseting = true;
				
				Interface.BindingAccount(Account.value,StringEncryption.GetMd5_16(Password.value),(code)=>{
					
					// -1 shows the first-enter tip, CodeSuccess saves the login info and shows the
					// success dialog, and 10003 shows a tip; any other code only clears the flag.
					switch(code)
					{
						case -1:
							AccountLoginController.instance.ShowFirstEnterGameTip();
							break;
						case Interface.CodeSuccess:
							AccountLoginController.instance.SetLoginInfo();
							AccountLoginController.instance.ShowBindingSuccessDialog();
							break;
						case 10003:
							TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_6");
							break;
					}
					
					AccountLoginController.instance.isRequseting = false;
				});
			}
		}
	}
}
