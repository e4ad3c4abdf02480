/*
 * A menu button that opens the weapon menu and, while the menu guide is shown, moves the guide to
 * the weapon selection step. Each frame it tracks GameData.weaponShowIndex and asks the selection
 * controller to update when the shown weapon has run out.
 */
using UnityEngine;
using UI;

public class WeaponButton : MonoBehaviour {

	public MenuRootController rootController;
	public WeaponSelectController selectController;

    /// <summary>
    /// -1 makes the first Update treat any shown index as new.
    /// </summary>
    private int weaponIndex = -1;

	// Use this for initialization
	void Start () {
		Update();
	}
	
	void OnEnabel() {
		Update();
	}

	void Update () {
        //2014.04.11 update weapon icon after weapon count change
        if (weaponIndex == GameData.weaponShowIndex && GameData.weaponDatas[GameData.weaponShowIndex].weaponCount <= 0 && !GameData.weaponDatas[GameData.weaponShowIndex].isForever)
        {
            selectController.UpdateSelectedWeapon();
        }

		// The index is recorded so the later block runs only when the shown weapon changes.
		if(weaponIndex != GameData.weaponShowIndex){
			weaponIndex = GameData.weaponShowIndex;

			switch(selectController.weapons[weaponIndex].type){
				case WeaponType.Boots:
					break;
				case WeaponType.Bat:
					break;
				case WeaponType.Chain:
					break;
				case WeaponType.Cactus:
					break;
				default:
					break;
			}
		}
	}
	
	public void OnClick () {
		rootController.ShowMenu(MenuType.WEAPON);
        if (GameData.isShowMenuGuide)
        {
            GuideExeMessage.instance.CloseGuide();
            GuideExeMessage.instance.ShowGuide(GuideType.START_SELECT_WEAPON);
        }
	}
}
