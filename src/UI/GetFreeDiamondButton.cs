/*
 * Gives freeCount diamonds for a video ad. The button is enabled only while an ad is cached.
 * ShowVideos disables it and starts the ad, and GetFree adds the diamonds, then re-enables the
 * button if another ad is cached.
 */
using UnityEngine;

namespace UI
{
    public class GetFreeDiamondButton : MonoBehaviour
    {
        public static GetFreeDiamondButton instance;
        public int freeCount;

        public UILabel labCount;
        public UIButton btnGet;
        void Awake()
        {
            instance = this;
        }
        void Start()
        {
            gameObject.SetActive(FunctionSwitchController.instance.IsShowGetFreeDiamond);
            labCount.text = "x" + freeCount;
        }

        void OnEnable()
        {
            btnGet.isEnabled = BillingManager.hasVideoAdsCache();
        }

        public void ShowVideos()
        {
            btnGet.isEnabled = false;
            BillingManager.ShowVideoAds(1);
        }

        public void GetFree()
        {
            // The count is reloaded from local data first, defaulting to 20 when unset. For
            // example, a stored 35 with freeCount 5 sends 40.
            GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
            GameData.diamondCount += freeCount;
            Interface.DiamondChange(GameData.diamondCount, false, null);
            btnGet.isEnabled = BillingManager.hasVideoAdsCache();
        }
    }
}
