/*
 * Registers an email account. Checks run in order: empty fields, email format, password length of
 * 6 to 15 characters, then a matching confirmation, and the first failure sets TipsLabel. When all
 * pass, the password is hashed with GetMd5_16, the request is sent and isRequseting stays true
 * until the reply. On success, auto-login is turned on, the new account and hash are saved and the
 * success dialog is shown.
 */
using UnityEngine;

namespace UI
{
	public class RegistDialogController : MonoBehaviour
	{
		public UIInput Account;
		
		public UIInput Password;
		
		public UIInput ConfirmPassword;
		
		public UILabel TipsLabel;
		
		private string tempAccout;
		
		private string tempPassword;
		
		void OnEnable()
        {
            TipsLabel.text = XLocalization.Translator.Localize("UI_REGISTDIALOGCONTROLLER");
        }
		
		public void Regist()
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
				// Example: a 16-character password fails here even though it would pass every
				// other check.
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_3");
				
			}
			else if(!Password.value.Equals(ConfirmPassword.value))
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_4");
				
			}
			else
			{
				TipsLabel.text = XLocalization.Translator.Localize("UI_REGISTDIALOGCONTROLLER_1");
				
				AccountLoginController.instance.isRequseting = true;
				
				tempAccout = Account.value;
				tempPassword = StringEncryption.GetMd5_16(Password.value);
				
				Interface.RegistAccount(tempAccout,tempPassword,(code)=>{
					
					switch(code)
					{
						case -1:
							AccountLoginController.instance.ShowFirstEnterGameTip();
							break;
						case Interface.CodeSuccess:
							
							GameData.isAutoLogin = true;
							
							// Every PlayerPrefs key is wiped when the new account differs from the
							// saved one; the wipe runs before SetLoginInfo below.
							if(!tempAccout.Equals(UserAllInfo.allInfo.account))
							{
								PlayerPrefs.DeleteAll();
							}
							
							UserAllInfo.allInfo.account = tempAccout;
							UserAllInfo.allInfo.password = tempPassword;
							
							AccountLoginController.instance.SetLoginInfo();
							AccountLoginController.instance.ShowRegistSuccessDialog();
							
							break;
						// 10003 only shows a tip and keeps the dialog open.
						case 10003:
							TipsLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_6");
							break;
					}
					
					// Cleared after every code so the form can be sent again.
					AccountLoginController.instance.isRequseting = false;
					
				});
			}
		}
		
		/// <summary>
		/// Ignored while a registration request is pending.
		/// </summary>
		public void Cancel()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			AccountLoginController.instance.ShowLoginDialog();
		}
		
		
	}
}
