/*
 * Resets a password in two steps. GetVerificationCode requests a code for the account and, on
 * success, starts a 60-tick countdown on the button. ResetPassword sends the account, the hashed
 * new password and the typed code, and on success stores them as the login info and starts the
 * client login. GetVerificationCode only reads isRequseting and uses its own getCodeCD flag;
 * ResetPassword sets and clears the shared flag.
 */
using UnityEngine;

namespace UI
{
	public class ForgetPasswordDialogController : MonoBehaviour
	{

		public UIInput Account;
		
		public UIInput Password;
		
		public UIInput PasswordConfirm;
		
		public UIInput Code;
		
		public UILabel Tips;

		public UIButton GetCodeButton;

		public UILabel GetCodeButtonLabel;

		/// <summary>
		/// Seconds left in the countdown; set back to 60 on each successful code request.
		/// </summary>
		private int CDTime = 60;

		/// <summary>
		/// True from sending a code request until its callback, so taps in between are ignored;
		/// during the countdown the disabled button does the blocking instead.
		/// </summary>
		private bool getCodeCD;
		
		/// <summary>
		/// tempAccout and tempPassword hold the values as sent, so the callback stores those and
		/// not whatever the inputs hold by then.
		/// </summary>
		private string tempAccout;
		
		private string tempPassword;
		
        void OnEnable()
        {
            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER");
        }

		public void GetVerificationCode()
		{
			if(getCodeCD||AccountLoginController.instance.isRequseting)
			{
				return;
			}

			if(UIInfo.IsStringEmpty(Account.value))
			{
			    Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_1");
			}
			else if(!UIInfo.CheckEmail(Account.value))
			{
                Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_2");
			}
			else
			{
				getCodeCD = true;
                Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_3");
				
				Interface.GetVerificationCode(Account.value,(code)=>{

					switch(code)
					{
						case -1:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_4");
							break;
						case Interface.CodeSuccess:
							Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_5");
							CDTime = 60;
							// The first tick runs at once and then every second. Trace: 60 becomes
							// 59 at 0 s, and reaches 0 at 59 s, when the button is enabled again.
							InvokeRepeating("UpdateCDCode",0.0f,1.0f);
							break;
						case 10015:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_6");
							break;
						case 10017:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_7");
							break;
						case 10019:
							AccountLoginController.instance.ShowBlockTip();
							break;
					}
					
					// Cleared for every code, including unhandled ones, so another request can be
					// made.
					getCodeCD = false;
					
				});
			}
		}
		
		public void UpdateCDCode()
		{
            // Decremented before display, so the first label shows 59.
            CDTime--;
            GetCodeButtonLabel.text = CDTime + XLocalization.Translator.Localize("UI_UIINFO_25");
            GetCodeButton.isEnabled = false;
            // At zero the button is enabled again, its text is restored and the repeating call
            // stops.
            if (CDTime <= 0)
            {
                GetCodeButton.isEnabled = true;
                GetCodeButtonLabel.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_8");
                CancelInvoke("UpdateCDCode");
            }
		}

		public void ResetPassword()
		{
			if(AccountLoginController.instance.isRequseting)
			{
				return;
			}
			
			// Only the three password-related fields are checked; Code is sent as typed, even when
			// empty.
			if(UIInfo.IsStringEmpty(Account.value)||UIInfo.IsStringEmpty(Password.value)||UIInfo.IsStringEmpty(PasswordConfirm.value))
			{
                Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_9");
				
			}
			else if(!UIInfo.CheckEmail(Account.value))
			{
                Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_2");
				
			}
			else if(!Password.value.Equals(PasswordConfirm.value))
			{
				Tips.text = XLocalization.Translator.Localize("UI_BINDINGDIALOGCONTROLLER_4");
			
				
			}
			else
			{
                Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_10");
				
				AccountLoginController.instance.isRequseting = true;
				
				tempAccout = Account.value;
				// Only the GetMd5_16 hash is sent and later stored, never the typed password.
				tempPassword = StringEncryption.GetMd5_16(Password.value);
				
				Interface.UpdatePassword(tempAccout,tempPassword,Code.value,(code)=>{
					
					switch(code)
					{
						case -1:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_11");
							break;
						case Interface.CodeSuccess:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_12");
							
							// On success, auto-login is turned on and the sent account and hash
							// become the saved login before the client login starts.
							GameData.isAutoLogin = true;
							
							UserAllInfo.allInfo.account = tempAccout;
							UserAllInfo.allInfo.password = tempPassword;
							
							AccountLoginController.instance.SetLoginInfo();
							AccountLoginController.instance.SetAllDisable();
							
							Client.ClientLogin.instance.Login();
							
							break;
						case 10013:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_13");
							break;
						case 10014:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_14");
							break;
						case 10016:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_15");
							break;
						case 10017:
                            Tips.text = XLocalization.Translator.Localize("UI_FORGETPASSWORDDIALOGCONTROLLER_7");
							break;	
						case 10019:
							AccountLoginController.instance.ShowBlockTip();
							break;	
					}
					
					// Cleared after every code, so a failed reset can be retried.
					AccountLoginController.instance.isRequseting = false;
				});
			}
		}
		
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
