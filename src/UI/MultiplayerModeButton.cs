/*
 * Starts a multiplayer game of the kind set in type. Only the classic and knockout level types
 * start anything; any other value makes the click do nothing.
 */
using UnityEngine;

namespace UI
{
    public class MultiplayerModeButton : MonoBehaviour
    {
        public LevelType type;
        void OnClick()
        {
            switch (type)
            {
                case LevelType.MultiplayerClassic: 
                    MuiltyplayerController.instance.StartClassicGame();
                    break;
                case LevelType.MultiplayerKnockout:
                    MuiltyplayerController.instance.StartKnockoutGame();
                    break;
            }
        }
    }
}
