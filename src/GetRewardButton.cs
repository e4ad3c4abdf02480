/*
 * Requests the competition reward when online. Only a failed request gets feedback here, as the
 * timeout dialog; success shows nothing from this class.
 */
using UnityEngine;

public class GetRewardButton :MonoBehaviour
{

    void OnClick()
    {
        if (!Interface.isNetworkConnected())
        {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
            return;
        }

        Interface.GetCompetitionReward(true,  (ondone) =>
            {
                if (!ondone)
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                }
            });
    }
}
