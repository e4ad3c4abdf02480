/*
 * Uses the level's map as the button sprite, copies the season lock state every frame, and opens
 * the level info menu for that level.
 */
using UnityEngine;

public class LevelSelectButton : MonoBehaviour
{
	public SeasonData seasonData;
	public LevelData leveData;
    public UIButton uiButton;
	// Use this for initialization
	void Start ()
	{
		GetComponent<UISprite>().spriteName = leveData.levelMap;
        uiButton.normalSprite = leveData.levelMap;
	}


    void OnEnable()
    {
        // Calling Update on enable applies the lock state at once instead of waiting for the next
        // frame.
        Update();
    }

	void Update ()
	{
		uiButton.isEnabled= !seasonData.isLock;
	}

	void OnClick()
	{
		GameData.selectedLevel = this.leveData;
		MenuRootController.instance.ShowMenu(MenuType.LEVEL_INFO);
	}

	
}
