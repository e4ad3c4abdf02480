/*
 * Holds the name label, icon sprite and count label for one multiplayer reward entry.
 */
using UnityEngine;

namespace UI {
    public class MultiplayRewardItem : MonoBehaviour {
        public UILabel Name;
        public UISprite Icon;
        public UILabel Count;
    }
}
