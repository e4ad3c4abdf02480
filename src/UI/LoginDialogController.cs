/*
 * Handles the login dialog. OnEnable fills the fields from the saved allInfo and, when an account
 * is saved, shows only the plain login button instead of quick login plus login. Login sends the
 * account and a 16-character password hash; QuicklyLogin sends the stored device username. Both
 * keep isRequseting true from sending until the callback.
 */
using Client;
using UnityEngine;

namespace UI
{
	public class LoginDialogController : MonoBehaviour
	{
		public GameObject goQuickLoginButton;
		
		public GameObject goLoginButton;
		
		public GameObject goOnlyLoginButton;
		
		public UIInput Account;
		
		public UIInput Password;
		
		public UILabel errorLabel;
		
		private string tempAccout;
		
		private string tempPassword;
		
        void OnEnable()
		{
			Account.value = UserAllInfo.allInfo.account;
			Password.value = UserAllInfo.allInfo.password;
			
			errorLabel.text = string.Empty;
			
			// An empty saved account means no account login has been stored yet, so quick login
			// and registration-side login are both offered.
			if(!string.IsNullOrEmpty(UserAllInfo.allInfo.account))
			{
				goQuickLoginButton.SetActive(false);
				goLoginButton.SetActive(false);
				goOnlyLoginButton.SetActive(true);
			}
			else
			{
				goQuickLoginButton.SetActive(true);
				goLoginButton.SetActive(true);
				goOnlyLoginButton.SetActive(false);
			}
		}
		
		public void Login()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			if(UIInfo.IsStringEmpty(Account.value)||UIInfo.IsStringEmpty(Password.value))
			{
                errorLabel.text = XLocalization.Translator.Localize("UI_LOGINDIALOGCONTROLLER");
				
			}
			else if(!UIInfo.CheckEmail(Account.value))
			{
                errorLabel.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_2");
				
			}
			else
			{
                errorLabel.text = XLocalization.Translator.Localize("UI_LOGINDIALOGCONTROLLER_1");
				
				AccountLoginController.instance.isRequseting = true;
				
				// Spaces are removed only after validation, which checked the raw input.
				tempAccout = Account.value.Replace(" ", string.Empty);
				// A 16-character value is treated as an already hashed password, such as the
				// GetMd5_16 result restored from allInfo in OnEnable, and is sent as is; any other
				// length is hashed first. A typed password of exactly 16 characters is therefore
				// sent unhashed.
				tempPassword = (Password.value.Length == 16) ?
					Password.value.Replace(" ", string.Empty) : StringEncryption.GetMd5_16(Password.value.Replace(" ", string.Empty));
				
				Interface.LoginAccount(tempAccout,tempPassword,(code)=>{
					
					switch(code)
					{
						case -1:
							AccountLoginController.instance.ShowFirstEnterGameTip();
							break;
						// In this call 10003 leads to login: auto-login is turned on and the sent
						// account and hash are saved before ClientLogin starts.
						case 10003:
							AccountLoginController.instance.SetAllDisable();
							
							GameData.isAutoLogin = true;
							
							UserAllInfo.allInfo.account = tempAccout;
							UserAllInfo.allInfo.password = tempPassword;
							
							AccountLoginController.instance.SetLoginInfo();
							AccountLoginController.instance.SetAllDisable();
							
							ClientLogin.instance.Login();
							
							break;
						// 10010 and 10011 only change the error text and leave the dialog open for
						// another try.
						case 10010:
                            errorLabel.text = XLocalization.Translator.Localize("UI_LOGINDIALOGCONTROLLER_2");
							break;
						case 10011:
                            errorLabel.text = XLocalization.Translator.Localize("UI_LOGINDIALOGCONTROLLER_3");
							break;
						case 10019:
							AccountLoginController.instance.ShowBlockTip();
							break;
					}
					
					AccountLoginController.instance.isRequseting = false;
				});
			}
		}
		
		public void QuicklyLogin()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
            errorLabel.text = XLocalization.Translator.Localize("UI_LOGINDIALOGCONTROLLER_1");
			
			AccountLoginController.instance.isRequseting = true;
			
			Interface.QuickLoginAccount(UserAllInfo.allInfo.username,(code)=>{
				
				switch(code)
				{
					// Without a network the first-enter tip is shown; with a network the login
					// proceeds despite -1.
					case -1:
						if(!Interface.isNetworkConnected())
						{
							AccountLoginController.instance.ShowFirstEnterGameTip();
						}
						else
						{
							AccountLoginController.instance.SetAllDisable();
							ClientLogin.instance.Login();
						}
						break;
					case 10019:
						AccountLoginController.instance.ShowBlockTip();
						break;
					// Every code other than -1 and 10019 leads to login.
					default:
						AccountLoginController.instance.SetAllDisable();
						ClientLogin.instance.Login();
						break;
				}
				
				AccountLoginController.instance.isRequseting = false;
			});
		}
		
		/// <summary>
		/// Ignored while a request is pending so the dialog cannot change under a running callback.
		/// </summary>
		public void ShowRegist()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			AccountLoginController.instance.ShowRegistDialog();
		}
		
		public void ShowForgetPasswordDialog()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			AccountLoginController.instance.ShowForgetPasswordDialog();
		}
	}
}
