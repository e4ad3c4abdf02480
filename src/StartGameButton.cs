using UnityEngine;

/// <summary>
/// The start button of the level info, garage, competition and prop screens: level info leads to
/// the garage, the garage and a competition's details to the props (or to matchmaking for a
/// multiplayer level, or to the levels when none is chosen), the props to the race, and a race's
/// result to the same race again.
/// </summary>
public class StartGameButton : MonoBehaviour
{
	void OnClick()
	{
		switch (MenuRootController.instance.currentType())
		{
			case MenuType.LEVEL_INFO:
				MenuRootController.instance.ShowMenu(MenuType.GARAGE);
				break;
			case MenuType.GARAGE:
			case MenuType.COMPETITIONDETAILS:
			case MenuType.MOTOR_UPDATE:
			case MenuType.MOTOR_VIEW:
				LevelData level = GameData.selectedLevel;
				if (level == null)
				{
					MenuRootController.instance.ShowMenu(MenuType.LEVEL);
				}
				else if (level.levelType == LevelType.MultiplayerClassic || level.levelType == LevelType.MultiplayerKnockout)
				{
					MenuRootController.instance.ShowMenu(MenuType.MATCH_PALYER);
				}
				else
				{
					MenuRootController.instance.ShowMenu(MenuType.PROP);
				}
				break;
			case MenuType.PROP:
			case MenuType.END_COMP:
			case MenuType.OVER:
				MenuRootController.instance.ShowMenu(MenuType.START_LOAD);
				break;
		}
	}
}
