/*
 * A click goes straight to BillingManager.MoreGame with no checks.
 */
using UnityEngine;

namespace UI
{
    public class MoreButton : MonoBehaviour
    {
        void OnClick()
        {
            BillingManager.MoreGame();
        }
    }
}
