/*
 * Entry button for the competition summary. On enable, while the mode is open, it shows a badge
 * with the number of new competitions. EnterCompSummary runs a chain of network calls. It checks
 * the mode switch and the connection, makes sure a nickname exists, then fetches rewards and the
 * newest competition. It fetches competition info only when that newest id differs from the one
 * cached, and opens the summary menu if any competitions exist. Any failed call shows a timeout
 * dialog.
 */
using UnityEngine;

public class CompetitionButton : MonoBehaviour {
	
	public static CompetitionButton instance;
	public GameObject Number;
	public UILabel newCompNumLabel;
	private int newCompNum;
	private int showCompNum;
	
	void Awake() 
	{
		instance = this;
	}

	void OnEnable()
	{
		if(UI.FunctionSwitchController.instance.IsCompetitionModeOpened)
		{
			newCompNum = CompetitionController.instance.GetNewCompCount();
			if(newCompNum > 0)
			{
				Number.SetActive(true);
				newCompNumLabel.text = newCompNum.ToString();
			}
			else
			{
				Number.SetActive(false);	
			}	
		}
		else
		{
			Number.SetActive(false);
		}
		SetEnable(UI.FunctionSwitchController.instance.IsCompetitionModeOpened);
	}
	
	private void SetEnable( bool isEnable )
	{
	}
	
	public void OnClick()
	{
		SoundManager.instance.PlayButtonClickEffect();
		EnterCompSummary();
	}
	
	/// <summary>
	/// afterEnter(true) is called only when the summary menu opens; every other path returns
	/// without calling it.
	/// </summary>
	public void EnterCompSummary(System.Action<bool> afterEnter = null)
	{
		if(!UI.FunctionSwitchController.instance.IsCompetitionModeOpened)
		{
			// Records that competition mode was chosen before showing the function tip dialog.
			UI.FunctionSwitchController.instance.IsSelectedCompetitionMode = true;
			DialogRootController.instance.ShowDialog(DialogType.FunctionTip);
			return;
		}
		
		if(!Interface.isNetworkConnected())
		{
			DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}
		
		if(string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
		{
			// After the nickname fetch, a name that is still empty opens the edit dialog.
			// Otherwise the whole method runs again, this time taking the nickname branch.
			Interface.GetNickName(true, (bool getNickName)=>{
				if(getNickName)
				{
					if(string.IsNullOrEmpty(UserAllInfo.allInfo.nickname))
					{
						DialogRootController.instance.ShowDialog(DialogType.EditUserNickname);
					}
					else
					{
						EnterCompSummary(afterEnter);//保证取到新的比赛数据
					}
				}
				else{
					DialogRootController.instance.ShowDialog(DialogType.Timeout);
				}
			});
		}
		else
		{
			Interface.GetCompetitionReward(true, (bool ondone)=>{
			if(ondone)
			{
					Interface.GetNewComp(true, (bool getNewComp)=>{
				if(getNewComp)
				{
						// tempComp holds the last competition id whose info was fetched. Info is
						// fetched only when newComp is non-empty and different: cached A with new
						// B fetches, while new A skips the fetch.
						if(CompetitionController.instance.hasComp 
						    && !string.IsNullOrEmpty(CompetitionController.instance.newComp)
						    && !CompetitionController.instance.newComp.Equals(CompetitionController.instance.tempComp))
						{
							Interface.GetCompetitionInfo(true, (bool getCompInfo)=>{
								if(getCompInfo)
								{
									// Cached only after a successful fetch, so a failed fetch is
									// tried again next time.
									CompetitionController.instance.tempComp = CompetitionController.instance.newComp;
									if(CompetitionController.instance.GetCompCount() > 0)
									{
										MenuRootController.instance.ShowMenu(MenuType.COMPETITIONSUMMARY);
										if(afterEnter != null)
										afterEnter(true);
									}
									else
									{
										DialogRootController.instance.ShowDialog(DialogType.NoneOfComp);
									}
								}
								else
								{
									DialogRootController.instance.ShowDialog(DialogType.Timeout);
								}
							});
						}
						else 
						{
							if(CompetitionController.instance.GetCompCount() > 0)
							{
								MenuRootController.instance.ShowMenu(MenuType.COMPETITIONSUMMARY);
								if(afterEnter != null)
								afterEnter(true);
							}
							else
							{
								DialogRootController.instance.ShowDialog(DialogType.NoneOfComp);
							}
						}
				}
				else
				{
					DialogRootController.instance.ShowDialog(DialogType.Timeout);
				}
					});
			}
			else
			{
				DialogRootController.instance.ShowDialog(DialogType.Timeout);
			}
			});
		}
	}
	
}
