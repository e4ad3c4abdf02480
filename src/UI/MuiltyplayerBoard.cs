/*
 * Pre-match board for multiplayer. On enable it shows the first loaded multiplayer ad, listens for
 * later image loads, clears levelData's update flag and record time, and refreshes the
 * online-player label every second until it is disabled or the network drops. Awake publishes it
 * as instance, and MuiltyplayerController reads levelData through that.
 */
using UnityEngine;

namespace UI {
    public class MuiltyplayerBoard : MonoBehaviour
    {
        public static MuiltyplayerBoard instance;

        public UILabel NowPlayerCount;
        public LevelData levelData;
        public GameObject goTips;
        public GameObject goAds;
        public UITexture texAd;

        private void Awake()
        {
            instance = this;
        }

        private void OnEnable()
        {
            this.ShowLoaded();
            // Paired with the removal in OnDisable, so a hidden board does not react to image
            // loads.
            PopupAdsController.OnImageLoaded += ShowLoaded;

            levelData.isNeedUpdate = false;
            levelData.recordTime = 0;
            
            // Runs once right away, and then every second.
            getNowPlayerCount();
            InvokeRepeating("getNowPlayerCount", 1f, 1f);
        }

        private void OnDisable()
        {
            PopupAdsController.OnImageLoaded -= ShowLoaded;

            CancelInvoke("getNowPlayerCount");
        }

        private void getNowPlayerCount()
        {
            if (Interface.isNetworkConnected())
                NowPlayerCount.text = XLocalization.Translator.Localize("UI_MUILTYPLAYERBOARD") + MuiltyplayerController.instance.GetCurrentPlayerCount() + XLocalization.Translator.Localize("UI_MUILTYPLAYERBOARD_1");
            else
            {
                // On losing the connection, shows a dialog and stops polling. Polling restarts
                // only when the board is enabled again.
                DialogRootController.instance.ShowDialog(DialogType.NoConnection);
                CancelInvoke("getNowPlayerCount");
            }
        }

        public void ShowLoaded()
        {
            this.ShowAd();
        }

        /// <summary>
        /// Stops at the first loaded Multiplay ad: it records it as currentAd, hides the tips and
        /// shows the ad texture. If no ad is loaded, the tips and ad objects are left unchanged and
        /// false is returned.
        /// </summary>
        public bool ShowAd()
        {
            foreach (PopupAds ads in PopupAdsController.instance.GetAdsList (PopupAdsPos.Multiplay)) {
                if (ads.loaded) {
                    PopupAdsController.instance.currentAd = ads;
                    this.goTips.SetActive (false);
                    this.goAds.SetActive (true);
                    this.texAd.mainTexture = ads.texture;
                    return true;
                }
            }
            return false;
        }
    }
}
