/*
 * Holds one pop-up ad: its image URL, placement, action type and a detail string read by that
 * action. One of the two load coroutines fetches the texture, from the server (then caches it as a
 * PNG file) or from the local cache. On success it sets `loaded` and notifies PopupAdsController,
 * which raises its image-loaded event. On failure it closes the pop-up ad dialog if that dialog is
 * on top. AdOperation carries out the ad's action when it is used.
 */
using System.Collections;
using UnityEngine;
using System.IO;
namespace UI
{
    public class PopupAds
    {

        public string url;
        public Texture2D texture;
        public PopupAdsPos pos;
        public PopupAdsType type;
        public string detail;
        /// <summary>
        /// Set only by the load coroutines once the texture is ready; PopupAdsDialog shows only
        /// loaded ads.
        /// </summary>
        public bool loaded;
        /// <summary>
        /// Set by PopupAdsDialog when the ad is shown, so the same ad is not picked twice.
        /// </summary>
        public bool read;
        /// <summary>
        /// `path` is the cache directory. The file is named by the URL's hash code as a decimal
        /// string, the same name PopupAdsController checks before choosing this download or the
        /// local load.
        /// </summary>
        public IEnumerator LoadServerImage(string path, string url)
        {
            WWW texUrl = new WWW(url);

            yield return texUrl;
            if (string.IsNullOrEmpty(texUrl.error))
            {
                texture = texUrl.texture;
                loaded = true;
                // Listeners are told before the file is written, so the ad can be shown while the
                // PNG is still being saved.
                PopupAdsController.instance.ImageLoaded();

                #region Save
                // The image is re-encoded as PNG whatever its downloaded format, so LoadLocalImage
                // always reads a PNG.
                byte[] pngData = texture.EncodeToPNG();
                System.IO.File.WriteAllBytes(path + url.GetHashCode(), pngData);
                #endregion
            }
            else
            {
                if (WebManager.Ins.isShowLog)
                {
                    Debug.Log("Load Image Error: " + texUrl.error);
                }
                if (DialogRootController.instance.CurrentType() == DialogType.PopAds)
                {
                    DialogRootController.instance.CloseDialog();
                }
            }
        }
        public IEnumerator LoadLocalImage(string filePath)
        {
            WWW texUrl = new WWW(filePath);

            yield return texUrl;
            if (string.IsNullOrEmpty(texUrl.error))
            {
                texture = texUrl.texture;
                loaded = true;
                PopupAdsController.instance.ImageLoaded();
            }
            else
            {
                if (WebManager.Ins.isShowLog)
                {
                    Debug.Log("Load Image Error: " + texUrl.error);
                }
                if (DialogRootController.instance.CurrentType() == DialogType.PopAds)
                {
                    DialogRootController.instance.CloseDialog();
                }
            }
        }

        /// <summary>
        /// Competition closes every open dialog, then opens the competition summary and, through
        /// its callback, the competition detail. Spree moves the pop-up to the next ad first: a
        /// free spree opens the spree dialog, and a paid one is bought directly from the car dialog
        /// placement or opens the dialog elsewhere. Url opens `detail` as a link, then shows the
        /// next ad. OnlyShow does nothing.
        /// </summary>
        public void AdOperation()
        {
            switch (type)
            {
                case PopupAdsType.Competition:
                    // Keeps closing until the dialog root reports no open dialog, so it depends on
                    // each CloseDialog call removing one dialog.
                    while (DialogRootController.instance.CurrentType() != DialogType.None)
                    {
                        DialogRootController.instance.CloseDialog();
                    }
                    int compId = 0;
                    // A non-numeric detail does nothing more here, but the dialogs have already
                    // been closed.
                    if (int.TryParse(detail, out compId))
                    { CompetitionDatas compData = CompetitionController.instance.GetCompetitionById(compId);
                        CompetitionButton.instance.EnterCompSummary(delegate (bool afterEnter)
                        {
                            ShowCompetitionDetailButton.Instance.EnterCompDetail(compData);
                        });
                    }
                    break;
                case PopupAdsType.Spree:
                    PopupAdsDialog.Instance.ShowNextAd();
                    int spreeId = 0;
                    if (int.TryParse(detail, out spreeId))
                    {
                        DynamicSpreeData data = DynamicSpreeController.instance.GetSpreeDataById(spreeId);
                        // Set before either branch, so the spree dialog and the direct purchase
                        // both see this spree as current.
                        DynamicSpreeController.instance.currentSpree = data;
                        if (data.costType == SpreeCostType.FreeSpree)
                        {
                            DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
                        }
                        else
                        {
                            switch (pos)
                            {
                                case PopupAdsPos.CarDialog:
                                    DynamicSpreeController.instance.TryBuySpree(data);
                                    break;
                                default:
                                    DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
                                    break;
                            }
                        }
                    }
                    break;
                case PopupAdsType.Url:
                    Application.OpenURL(detail);
                    PopupAdsDialog.Instance.ShowNextAd();
                    break;
                case PopupAdsType.OnlyShow:
                    break;
                default:
                    break;
            }
        }
    }
}
