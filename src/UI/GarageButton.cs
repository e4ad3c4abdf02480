/*
 * Opens the garage with no level selected, clearing GameData.selectedLevel first. Clicks are
 * ignored during the menu guide.
 */
using UnityEngine;

namespace UI
{
    public class GarageButton : MonoBehaviour
    {
        void OnClick()
        {
            if( GameData.isShowMenuGuide )
            {
                return;
            }
            GameData.selectedLevel = null;
            MenuRootController.instance.ShowMenu(MenuType.GARAGE);
        }
    }
}
