/*
 * Decides whether today's daily login reward can still be claimed, and records claims. InitDate
 * fills in the last claim's year, week and day from user info, and the current ones from login
 * info. When GameData.IsNeedPost is set, it recomputes the current ones from the system clock.
 * InitDate must run before isTodayReward or receivedTodayReward. SetRewardCount picks the payout;
 * receivedTodayReward saves today as claimed, raises the weekly login count and pays diamonds or
 * gold through Interface.
 */
using UnityEngine;
using System.Globalization;
using XLocalization;

public class RewardDate
{
	public static bool hasGetReward = false;
	private static RewardDate rewardDate = null;
	private GregorianCalendar gc;
	
	private int loginYear;
	private int currentYear;
	
	private int loginWeekOfYear;
	private int currentWeekOfYear;
	
	private int loginDayOfWeek;
	private int currentDayOfWeek;
	
	private int loginCount;
	private int rewardCount;
	
	private DailyRewardType rewardType;

    public RewardDate() { }


	public static RewardDate sharedInstance()
	{
		// Created on the first request; every later call returns that same object.
		if(rewardDate == null)
		{
			rewardDate = new RewardDate();
		}

		return rewardDate;
	}

	public void InitDate()
	{
		gc = new GregorianCalendar();
		
		InitYear();
		InitWeekOfYear();
		InitDayOfWeek();
		InitLoginCount();
	}
	
	private void InitYear()
	{
		loginYear = UserAllInfo.allInfo.getrwdyear;
		currentYear = UserAllInfo.allInfo.loginYear;
		
		//开启网络后进行更新
		if(GameData.IsNeedPost)
		{
			currentYear = gc.GetYear( System.DateTime.Now );
		}
	}
	
	private void InitWeekOfYear()
	{
		loginWeekOfYear = UserAllInfo.allInfo.getrwdweek;
		currentWeekOfYear = UserAllInfo.allInfo.loginWeekOfYear;
		
		//开启网络后进行更新
		if(GameData.IsNeedPost)
		{
			// Weeks start on Monday, and week one is the week that contains January 1, as
			// CalendarWeekRule.FirstDay defines.
			currentWeekOfYear = gc.GetWeekOfYear( System.DateTime.Now , CalendarWeekRule.FirstDay , System.DayOfWeek.Monday );
		}
	}
	
	private void InitDayOfWeek()
	{
		loginDayOfWeek = UserAllInfo.allInfo.getrwdday;
		currentDayOfWeek = UserAllInfo.allInfo.loginDayOfWeek;
		
		//开启网络后进行更新
		if(GameData.IsNeedPost)
		{
			System.DayOfWeek day = gc.GetDayOfWeek( System.DateTime.Now );
			// Monday maps to 1 and Sunday to 7, so Sunday counts as the last day of the week; a
			// Saturday claim (6) still allows a Sunday claim (7) in the same week.
			switch(day)
			{
				case System.DayOfWeek.Monday:  	currentDayOfWeek = 1 ; break;
				case System.DayOfWeek.Tuesday: 	currentDayOfWeek = 2 ; break;
				case System.DayOfWeek.Wednesday:currentDayOfWeek = 3 ; break;
				case System.DayOfWeek.Thursday:	currentDayOfWeek = 4 ; break;
				case System.DayOfWeek.Friday:  	currentDayOfWeek = 5 ; break;
				case System.DayOfWeek.Saturday:	currentDayOfWeek = 6 ; break;
				case System.DayOfWeek.Sunday:  	currentDayOfWeek = 7 ; break;
				default: currentDayOfWeek = 0 ; break;
			}
		}
	}
	
	private void InitLoginCount()
	{
		//上周或今年跨年
		if(loginYear < currentYear || loginWeekOfYear < currentWeekOfYear)
		{
			loginCount = 0;
		}
		else
		{
			loginCount = UserAllInfo.allInfo.loginCount;
		}
	}
	
	public bool isTodayReward()
	{
		//隔年 或 隔周 则 可领取
		if(loginYear < currentYear || loginWeekOfYear < currentWeekOfYear)
		{
			return true;
		}
		else
		{
			return loginDayOfWeek < currentDayOfWeek;
		}
	}
	
	public int getLoginCount()
	{
		return loginCount;
	}
	
	public int getCurrentWeek()
	{
		return currentWeekOfYear;
	}
	
	public void SetRewardCount(int rewardCount, DailyRewardType type)
	{
		this.rewardCount = rewardCount;
		rewardType = type;
	}
	
	public void receivedTodayReward()
	{
		DialogRootController.instance.CloseDialog();
		
		//重新计算登陆次数
		InitLoginCount();
		loginCount++;
		
		//将今天设置为已领取
		loginYear = currentYear;
		// The claim date is saved locally before any reward call is made.
		CommonUtil.SetDataInt("LoginYear", loginYear, true);

		loginWeekOfYear = currentWeekOfYear;
		CommonUtil.SetDataInt("LoginWeekOfYear", loginWeekOfYear, true);

		loginDayOfWeek = currentDayOfWeek;
		CommonUtil.SetDataInt("LoginDayOfWeek", loginDayOfWeek, true);
		
		switch(rewardType)
		{
			case DailyRewardType.Diamond:	
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount",20);
				TalkingDataAnalytics.CurrencyReward(rewardCount, false, Translator.Localize("REWARDDATE"));
				Interface.DiamondChange(GameData.diamondCount + rewardCount, false, (bool ondone)=>{
					// The login count is sent only after the balance change calls back, and it is
					// saved locally only in the callback of that send.
					Interface.LoginCountChange(loginCount, loginYear, loginWeekOfYear, loginDayOfWeek, (bool loginCountChange)=>{
						CommonUtil.SetDataInt("LoginCount", loginCount, true);
					});
				});
				break;
			case DailyRewardType.Gold:		
				GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
				TalkingDataAnalytics.CurrencyReward(rewardCount, true, Translator.Localize("REWARDDATE"));
				Interface.GoldChange(GameData.goldCount + rewardCount, false, (bool ondone)=>{
					Interface.LoginCountChange(loginCount, loginYear, loginWeekOfYear, loginDayOfWeek, (bool loginCountChange)=>{

						CommonUtil.SetDataInt("LoginCount", loginCount, true);	

					});
				});
				break;
			// Any other reward type grants nothing, but still closes the dialog, saves the claim
			// date and counts the login event.
			default: break;
		}
		UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpLogin,1);
		UI.UIInfo.ShowSeverInfo();
	}
}
