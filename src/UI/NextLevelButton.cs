/*
 * A click asks PlayExeMessage's instance to move to the next level.
 */
using UnityEngine;

namespace UI
{
    public class NextLevelButton : MonoBehaviour
    {
        public void OnClick()
        {
            PlayExeMessage.instance.NextLevel();
        }
    }
}
