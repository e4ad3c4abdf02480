using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UI;

namespace Client
{
	/// <summary>
	/// Enters the game once the account is settled: loads the player's saved data and the server's
	/// login data (switches, bundles, ads, events, notices), then shows the main menu (after the
	/// guide race for a new player), the daily reward and the server's pop-ups.
	/// </summary>
	public class ClientLogin : MonoBehaviour
	{
		public static ClientLogin instance;

		public bool isGetLoginData;

		/// <summary>
		/// The daily login reward by the number of days claimed this week (0-6).
		/// </summary>
		public int[] dailyRewardCounts;
		public DailyRewardType[] dailyRewardTypes;

		void Awake()
		{
			instance = this;
		}

		public void Login()
		{
			AccountLoginController login = AccountLoginController.instance;
			// 登出后的自动登录改为显示登录框
			if (login.Loading.activeSelf && !GameData.isAutoLogin && !string.IsNullOrEmpty(UserAllInfo.allInfo.loginTime))
			{
				login.ShowLoginDialog();
				return;
			}
			login.ShowLoading(true);
			isGetLoginData = false;

			GameData.Load();
			GameData.isAutoLogin = true;
			UserAllInfo.allInfo.loginTime = UIInfo.ConvertDateTimeLong(DateTime.Now).ToString();
			login.SetLoginInfo();

			WebManager.Ins.Send("GetLoginData", new JObject(), (answer) =>
			{
				GameData.IsNeedPost = answer == null;
				if (answer != null)
				{
					FunctionSwitchController.instance.SetSwitches((JObject)answer["switches"]);
					NoticeController.instance.SetNotices((JArray)answer["notices"]);
					EventController.instance.SetEvents((JArray)answer["events"]);
				}
				RewardDate.sharedInstance().InitDate();
				if (RewardDate.sharedInstance().isTodayReward())
				{
					AllMissionsController.instance.ResetDailyMissions();
				}
				MissionDataCollector.LoadCollectorData();
				GetSpreeInfo();
			});
		}

		/// <summary>
		/// Gets the bundles, their show points and the popup ads, then enters the main menu.
		/// </summary>
		public void GetSpreeInfo()
		{
			WebManager.Ins.Send("GetSpreeInfo", new JObject(), (answer) =>
			{
				if (answer != null)
				{
					DynamicSpreeController.instance.UpdateSpreeData(answer["sprees"]);
					DynamicSpreeController.instance.UpdateSpreeShowInfo((JArray)answer["showPoints"]);
				}
				if (isGetLoginData)
				{
					return;
				}
				Interface.GetCompetitionInfo(true, (getCompInfo) =>
				{
					if (answer != null)
					{
						PopupAdsController.instance.SetAdsList(answer["ads"]);
					}
					EnterGame();
				});
			});
		}

		/// <summary>
		/// A player who has not been through the guide races its level first.
		/// </summary>
		private void EnterGame()
		{
			isGetLoginData = true;
			AccountLoginController.instance.SetAllDisable();
			if (GameData.isNeedUpdateGuide && !GameData.isShowMenuGuide)
			{
				GuideExeMessage.instance.StartGuideScene();
				return;
			}
			EnterMainMenu();
		}

		/// <summary>
		/// The main menu, then the daily reward or the server's pop-ups.
		/// </summary>
		public void EnterMainMenu()
		{
			MenuRootController.instance.ShowMenu(MenuType.MAIN);
			RewardDate rewardDate = RewardDate.sharedInstance();
			if (rewardDate.isTodayReward())
			{
				int day = Math.Min(rewardDate.getLoginCount(), dailyRewardCounts.Length - 1);
				rewardDate.SetRewardCount(dailyRewardCounts[day], dailyRewardTypes[day]);
				DialogRootController.instance.ShowDialog(DialogType.Reward);
			}
			else
			{
				UIInfo.ShowSeverInfo();
			}
		}
	}
}
