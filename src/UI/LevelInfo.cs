using UnityEngine;
using XLocalization;

namespace UI
{
	/// <summary>
	/// The level info screen: the selected level's name, kind, goal and tasks, and either its start
	/// button or, while it is locked, its unlock button.
	/// </summary>
	public class LevelInfo : MonoBehaviour
	{
		public UILabel labLevelName;
		public UILabel labLevelType;
		public UILabel labGoal;
		public UILabel labTask;
		public UISprite sprMap;
		public GameObject startButton;
		public GameObject unLockButton;

		void OnEnable()
		{
			UpdateInfo();
		}

		public void UpdateInfo()
		{
			LevelData level = GameData.selectedLevel;
			if (level == null)
			{
				return;
			}
			labLevelName.text = level.levelName;
			labLevelType.text = Translator.Localize("UI_LEVELINFO") + UIInfo.GetLevelTypeName(level.levelType);
			labGoal.text = Translator.Localize("UI_LEVELINFO_1") + UIInfo.GetLevelGoalDesc(level.levelType);
			string tasks = string.Empty;
			foreach (LevelTask task in level.tasks)
			{
				tasks += (tasks.Length > 0 ? "\n" : string.Empty) + UIInfo.GetTaskInfo(task);
			}
			labTask.text = Translator.Localize("UI_LEVELINFO_2") + tasks;
			sprMap.spriteName = level.levelMap;
			startButton.SetActive(!level.isLock);
			unLockButton.SetActive(level.isLock);
		}
	}
}
