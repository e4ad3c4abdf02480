/*
 * Drives the login screen. Start loads saved credentials and channel data into
 * UserAllInfo.allInfo, then logs in through BillingManager's third-party flow or through a
 * username check. Every path that proceeds saves the info with SetLoginInfo before calling
 * ClientLogin.instance.Login. The static instance and the public isRequseting flag are shared with
 * the dialog controllers, which check the flag so that only one server request runs at a time.
 * Each Show method calls SetAllDisable first so that only one panel is visible. Logout resets
 * auto-login, clears game data and every scene object, and reloads scene 0.
 */
using Client;
using UnityEngine;

namespace UI
{
	public class AccountLoginController : MonoBehaviour
	{
		/// <summary>
		/// Assigned in Awake; the dialog controllers and LogoutButton reach this object only
		/// through it.
		/// </summary>
		public static AccountLoginController instance;
		
		public GameObject BackGround;
		
		public GameObject Loading;
		
		public GameObject NoConnectTip;

		public GameObject FirstEnterGameTip;
		
		public GameObject LoginDialog;

		public GameObject BindingDialog;

		public GameObject BindingSuccessDialog;

		public GameObject BindingCancelDialog;

		public GameObject RegistDialog;

		public GameObject RegistSuccessDialog;

		public GameObject ForgetPasswordDialog;

		public GameObject BlockTip;

        public GameObject BindingAccountTip;

		public GameObject ProgressBar;
		
		/// <summary>
		/// Shared guard: a dialog sets it true when it sends a request and clears it in that
		/// request's callback, and every handler returns early while it is true.
		/// </summary>
		public bool isRequseting;

        /// <summary>
        /// Keeps RepeatLogin from showing its dialog more than once; it is reset only by Logout.
        /// </summary>
        private bool isRepeatLogin;
		
		void Awake()
		{
			instance = this;
		}

		void Start ()
		{
			isRequseting = false;
			// Must run before either login branch, since both read the username and channel from
			// allInfo.
			LoadLoginInfo();

            if (BillingManager.isThirdLogin())
            {
                ShowLoading(false);
                BillingManager.ThirdLogin();
            } 
            else
            {
                TryLogin();
            }
		}

        public void ThirdLogin(string uid)
        {
            // The third-party uid replaces the stored username before the request, so SetLoginInfo
            // later saves this uid.
            UserAllInfo.allInfo.username = uid;
            Interface.ThirdLogin(UserAllInfo.allInfo.channelId, uid, (code) =>
            {
                switch (code)
                {
                    // Without a network the third-party session is logged out; with a network the
                    // login proceeds even though the code is -1.
                    case -1:
                        if (!Interface.isNetworkConnected())
                        {
                            BillingManager.ThirdLogout();
                        }
                        else
                        {
                            instance.SetLoginInfo();
                            ClientLogin.instance.Login();
                        }
                        break;
                    // 10003 proceeds to login and 10019 shows the block tip; any other code leaves
                    // the screen unchanged.
                    case 10003:
                        instance.SetLoginInfo();
                        ClientLogin.instance.Login();
                        break;
                    case 10019:
                        ShowBlockTip();
                        break;
                    default :
                        break;
                }
            });
        }
		
		private void LoadLoginInfo()
		{
			// Fallback chain: saved UID, then BillingManager.UID, then
			// SystemInfo.deviceUniqueIdentifier, each used only when the one before is null or
			// empty.
			UserAllInfo.allInfo.username = CommonUtil.GetDataString("UserAllDataUID",string.Empty);
			
			if(string.IsNullOrEmpty(UserAllInfo.allInfo.username))
			{
				UserAllInfo.allInfo.username = BillingManager.UID();
				
				if(string.IsNullOrEmpty(UserAllInfo.allInfo.username))
				{
					UserAllInfo.allInfo.username = SystemInfo.deviceUniqueIdentifier;
				}
			}
			
			UserAllInfo.allInfo.channelId = BillingManager.ChannelId();
			UserAllInfo.allInfo.versionId = BillingManager.VersionId();
			UserAllInfo.allInfo.cityId = BillingManager.CityId();
			UserAllInfo.allInfo.provinceId = BillingManager.ProvinceId();
		    UserAllInfo.allInfo.networkId = BillingManager.NetworkID();
			
			UserAllInfo.allInfo.loginTime = CommonUtil.GetDataString("UserAllDataLoginTime",string.Empty);
			UserAllInfo.allInfo.account = CommonUtil.GetDataString("UserAllDataAccount",string.Empty);
			UserAllInfo.allInfo.password = CommonUtil.GetDataString("UserAllDataPassword",string.Empty);
			GameData.isAutoLogin = CommonUtil.GetDataBool("UserAllDataAutoLogin",false);
		}
		
		public void SetLoginInfo()
		{
			CommonUtil.SetDataBool("UserAllDataAutoLogin",GameData.isAutoLogin);
			CommonUtil.SetDataString("UserAllDataUID",UserAllInfo.allInfo.username,true);
			CommonUtil.SetDataString("UserAllDataLoginTime",UserAllInfo.allInfo.loginTime,true);
			CommonUtil.SetDataString("UserAllDataAccount",UserAllInfo.allInfo.account,true);
			CommonUtil.SetDataString("UserAllDataPassword",UserAllInfo.allInfo.password,true);
		}
		
		public void TryLogin()
		{
			ShowLoading(false);
			
			// Offline, the saved info is used to log in directly, without the username check.
			if(!Interface.isNetworkConnected())
			{
				instance.SetLoginInfo();
				ClientLogin.instance.Login();
			}
			else
			{
				Interface.CheckUsername(UserAllInfo.allInfo.username,UserAllInfo.allInfo.channelId,UserAllInfo.allInfo.versionId,
					(code)=>{
						instance.SetLoginInfo();
						ClientLogin.instance.Login();
					});
			}		
		}	

        public void DoLogout()
        {
            if (BillingManager.isThirdLogin())
            {
                BillingManager.ThirdLogout();
            }
            else
            {
                Logout();
            }
        }
		
		public void Logout()
		{
			// Stored as false so the next LoadLoginInfo reads auto-login as off.
			GameData.isAutoLogin = false;
			CommonUtil.SetDataBool("UserAllDataAutoLogin",GameData.isAutoLogin);
			
			if(DialogRootController.instance != null)
			{
				DialogRootController.instance.Clear();
			}
			
			if(MenuRootController.instance != null)
			{
				MenuRootController.instance.ClearMenu();
			}

			GameData.Clear();
			
			// Running tweens are stopped before their target objects are destroyed below.
			iTween.Stop();
			
			// Destroys every active GameObject, this one included, before scene 0 is reloaded.
			foreach(GameObject go in FindObjectsOfType(typeof(GameObject)))
			{
				DestroyImmediate(go);
			}
			
			isRepeatLogin = false;
			Application.LoadLevel(0);
		}
		
		public void RepeatLogin()
		{
            if (isRepeatLogin)
            {
                return;
            }
            // The flag is set even when no DialogRootController exists, so the dialog is then
            // never shown.
            if (DialogRootController.instance != null)
			{
				DialogRootController.instance.ShowDialog(DialogType.RepeatLoginDialog);
			}
            isRepeatLogin = true;
		}

		/// <summary>
		/// ProgressBar is not hidden here, so once it has been shown it stays on until something
		/// else hides it.
		/// </summary>
		public void SetAllDisable()
		{
			BackGround.SetActive(false);
			Loading.SetActive(false);
			NoConnectTip.SetActive(false);
			FirstEnterGameTip.SetActive(false);
			LoginDialog.SetActive(false);
		    BindingAccountTip.SetActive(false);
			BindingDialog.SetActive(false);
			BindingSuccessDialog.SetActive(false);
			BindingCancelDialog.SetActive(false);
			RegistDialog.SetActive(false);
			RegistSuccessDialog.SetActive(false);
			ForgetPasswordDialog.SetActive(false);
            BlockTip.SetActive(false);
		}
		
		public void ShowLoading(bool isShowBar)
		{
			SetAllDisable();
			
			Loading.SetActive(true);
			// With isShowBar false the bar keeps whatever state it already has.
			if(isShowBar)
			{
				ProgressBar.SetActive(true);
			}
		}
		
		public void ShowNoConnectTip()
		{
			SetAllDisable();
			
			BackGround.SetActive(true);
			NoConnectTip.SetActive(true);
		}

		public void ShowFirstEnterGameTip()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			FirstEnterGameTip.SetActive(true);
			
		}

		public void ShowLoginDialog()
		{
			SetAllDisable();
			
			// In third-party mode no login dialog appears: the session is logged out and every
			// panel stays hidden.
			if(BillingManager.isThirdLogin())
			{
			    BillingManager.ThirdLogout();
			}
            else
			{
                BackGround.SetActive(true);
                LoginDialog.SetActive(true);
			}
		}
		
		public void ShowBindingDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			BindingDialog.SetActive(true);
		}
		
		public void ShowBindingSuccessDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			BindingSuccessDialog.SetActive(true);
		}
		
		public void ShowBindingCancelDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			BindingCancelDialog.SetActive(true);
		}
		
		public void ShowRegistDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			RegistDialog.SetActive(true);
		}
		
		public void ShowRegistSuccessDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			RegistSuccessDialog.SetActive(true);
		}
		
		public void ShowForgetPasswordDialog()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			ForgetPasswordDialog.SetActive(true);
		}
		
		public void ShowBlockTip()
		{
			SetAllDisable();
			BackGround.SetActive(true);
			BlockTip.SetActive(true);
		}

        public void ShowBindingAccountTip()
        {
            SetAllDisable();
            BackGround.SetActive(true);
            BindingAccountTip.SetActive(true);
        }
	}
}
