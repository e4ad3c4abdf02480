/*
 * Shows pop-up-dialog ads one at a time. On Start it shows the first loaded, unread ad, or a
 * loading indicator if none is ready. While enabled it listens to
 * PopupAdsController.OnImageLoaded, so an image that finishes later can take the indicator's
 * place, and the `showing` flag keeps later loads from replacing an ad already on screen.
 * ShowNextAd moves on to the next ad; when none is left it closes the dialog and deletes unused
 * cached images.
 */
using UnityEngine;

namespace UI
{
    public class PopupAdsDialog : MonoBehaviour
    {

        private static PopupAdsDialog instance;

        public GameObject goLoading;

        public UITexture texAd;

        private bool showing;

        /// <summary>
        /// Falls back to searching the scene when Awake has not yet stored an instance.
        /// </summary>
        public static PopupAdsDialog Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<PopupAdsDialog>();
                }
                return instance;
            }
        }
        void Awake()
        {
            instance = this;
        }
        void Start()
        {
            InitShow();
        }
        void OnEnable()
        {
            PopupAdsController.OnImageLoaded += ShowLoaded;
        }
        void OnDisable()
        {
            // Clearing `showing` here lets a load event show an ad again after the dialog is
            // enabled once more.
            showing = false;
            PopupAdsController.OnImageLoaded -= ShowLoaded;
        }
        void InitShow()
        {
            if (showing == false)
            {
                if (!ShowAd())
                {
                    texAd.gameObject.SetActive(false);
                    goLoading.SetActive(true);
                    showing = false;
                }
            }
        }
        public void ShowLoaded()
        {
            if (showing == false)
            {
                ShowAd();
            }
        }

        /// <summary>
        /// Picks the first loaded, unread ad at the pop-up placement, in list order, and marks it
        /// read. Repeated calls therefore go through the ads and return false once every loaded ad
        /// has been shown.
        /// </summary>
        public bool ShowAd()
        {

            foreach (PopupAds ad in PopupAdsController.instance.GetAdsList(PopupAdsPos.PopupDialog))
            {
                if (ad.loaded && !ad.read)
                {
                    PopupAdsController.instance.currentAd = ad;
                    texAd.gameObject.SetActive(true);
                    goLoading.SetActive(false);
                    texAd.mainTexture = ad.texture;
                    ad.read = true;
                    showing = true;

                    return true;

                }
            }
            return false;
        }
        /// <summary>
        /// Shows the given ad if it is loaded, without setting `read` or `showing`.
        /// </summary>
        public bool ShowAd(PopupAds ad)
        {
            if (ad != null)
            {
                if (ad.loaded)
                {
                    PopupAdsController.instance.currentAd = ad;
                    texAd.gameObject.SetActive(true);
                    goLoading.SetActive(false);
                    texAd.mainTexture = ad.texture;
                    return true;
                }
            }
            return false;
           
        }
        public void ShowNextAd()
        {
            // When no unread, loaded ad is left, the pop-up closes if it is on top, and cached
            // images for ads no longer listed are deleted.
            if (!ShowAd())
            {
                if (DialogRootController.instance.CurrentType() == DialogType.PopAds)
                {
                    DialogRootController.instance.CloseDialog();
                }
                PopupAdsController.instance.DeleteUselessImage();
            }

        }

    }

}
