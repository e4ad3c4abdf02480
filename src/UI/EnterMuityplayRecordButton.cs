/*
 * When clicked, stops the in-game background music and opens the multiplayer record menu.
 */
using UnityEngine;

namespace UI {
    public class EnterMuityplayRecordButton : MonoBehaviour
    {
        private void OnClick()
        {
            SoundManager.instance.StopGameBackGroundMusic();
            MenuRootController.instance.ShowMenu(MenuType.MUITYPLAY_RECORD);
        }
    }
}
