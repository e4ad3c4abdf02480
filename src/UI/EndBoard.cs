/*
 * Each time the board is enabled, it shows the final rank sprite with a shake and a sound. After 3
 * seconds, or sooner on a click, it calls OverGame, which picks the next screen from the selected
 * level's type.
 */
using UnityEngine;

namespace UI {
    public class EndBoard : MonoBehaviour
    {
        public UISprite sprRank;

        private void OnEnable()
        {
            // Resets the scale before shaking, so a repeated enable starts from normal size.
            sprRank.transform.localScale = Vector3.one;
            sprRank.spriteName = UIInfo.GetRankSpriteName(GameData.selectedLevel.OverRank);
            // ignoretimescale lets the shake play even when the time scale is 0.
            iTween.ShakeScale(sprRank.gameObject, iTween.Hash("x", 3f, "y", 3f, "time", 0.2f, "ignoretimescale", true));

            SoundManager.instance.PlayElimination();

            // Cancelling first keeps a re-enable from queuing a second OverGame call.
            if (IsInvoking("OverGame")) CancelInvoke("OverGame");
            Invoke("OverGame", 3f);
        }

        private void OnClick()
        {
            // Cancels the timer so a click does not make OverGame run a second time 3 seconds
            // later.
            if (IsInvoking("OverGame")) CancelInvoke("OverGame");
            OverGame();
        }

        public void OverGame()
        {
            // The multiplayer cases leave the background music playing. A level type not listed
            // here does nothing.
            switch (GameData.selectedLevel.levelType)
            {
                case LevelType.Guide:
                    GuideExeMessage.instance.ShowGuide(GuideType.FINISH);
                    break;

                case LevelType.Classic:
                case LevelType.Knockout:
                case LevelType.Fence:
                    SoundManager.instance.StopGameBackGroundMusic();
                    MenuRootController.instance.ShowMenu(MenuType.OVER);
                    break;

                case LevelType.CompetitionClassic:
                case LevelType.CompetitionFence:
                    SoundManager.instance.StopGameBackGroundMusic();
                    MenuRootController.instance.ShowMenu(MenuType.END_COMP);
                    break;

                case LevelType.MultiplayerClassic:
                case LevelType.MultiplayerKnockout:
                    MenuRootController.instance.ShowMenu(MenuType.MUITYPLAY_RANK);
                    break;
            }
        }
    }
}
