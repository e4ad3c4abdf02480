/*
 * Singleton that owns the pop-up ad list. SetAdsList parses a JSON object whose property values
 * each describe one ad. AddAd drops ads for spree offers that cannot be bought again and for
 * finished or unknown competitions, starts loading each remaining ad's image, and adds the ad to
 * the list at once. Finished loads come back through ImageLoaded and go out on the static
 * OnImageLoaded event. Awake must run first, because it sets `instance` and the cache directory
 * that AddAd and DeleteUselessImage use.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using UI;
using Newtonsoft.Json.Linq;

namespace UI
{
    public class PopupAdsController : MonoBehaviour
    {
        public static PopupAdsController instance;

        public PopupAds currentAd;

        string path;
        public static event Action OnImageLoaded;

        void Awake()
        {
            instance = this;
            // Image cache directory under persistent storage, created here if it does not exist.
            path = Application.persistentDataPath + "/ImageCache/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        private List<PopupAds> adsList = new List<PopupAds>();

        /// <summary>
        /// Returns a new list in insertion order, so callers may keep it without affecting
        /// `adsList`.
        /// </summary>
        public List<PopupAds> GetAdsList(PopupAdsPos pos)
        {
            List<PopupAds> posAdsList = new List<PopupAds>();
            foreach (PopupAds ads in adsList)
            {
                if (ads.pos == pos)
                {
                    posAdsList.Add(ads);
                }
            }
            return posAdsList;
        }

        /// <summary>
        /// Gets the ad matching the given type, position and detail.
        /// </summary>
        public PopupAds GetAd(PopupAdsType type, PopupAdsPos pos, string detail)
        {
            // A null detail returns nothing; otherwise the first ad matching all three values is
            // returned.
            if (detail == null)
            {
                return null;
            }

            foreach (PopupAds adValue in adsList)
            {
                if (type == adValue.type && pos == adValue.pos && detail.Equals(adValue.detail))
                {
                    return adValue;
                }
            }
            return null;
        }

        public void SetAdsList(JToken state)
        {
            if (state == null)
            {
                return;
            }
            // Each property value is one ad; property names are ignored, and empty values are
            // skipped.
            JObject ads = JObject.Parse(state.ToString());
            foreach (JProperty item in ads.Properties())
            {
                if (!string.IsNullOrEmpty(item.Value.ToString()))
                {
                    SetAds(item.Value);
                }
            }
        }

        void SetAds(JToken adValue)
        {
            if (adValue == null)
                return;
            PopupAds ad = new PopupAds();
            if (adValue["url"] != null)
            {
                ad.url = adValue["url"].ToString();
            }

            if (adValue["pos"] != null)
            {
                // A present but non-numeric pos or type parses as 0 and is cast to the enum's 0
                // value; an absent key leaves the field at its default.
                int pos = 0;
                int.TryParse(adValue["pos"].ToString(), out pos);
                ad.pos = (PopupAdsPos)pos;
            }
            if (adValue["type"] != null)
            {
                int type = 0;
                int.TryParse(adValue["type"].ToString(), out type);
                ad.type = (PopupAdsType)type;
            }

            if (adValue["detail"] != null)
            {
                ad.detail = adValue["detail"].ToString();  
            }

            AddAd(ad);
        }


        public void AddAd(PopupAds ad)
        {
            // Spree ads are dropped when the spree is unknown or was bought and cannot be bought
            // again. Competition ads, below, are dropped when unknown or when isFinish is 1. In
            // both cases detail is parsed as the id.
            if (ad.type == PopupAdsType.Spree)
            {
                DynamicSpreeData spreeData = DynamicSpreeController.instance.GetSpreeDataById(int.Parse(ad.detail));
                if (spreeData != null)
                {
                    if (!spreeData.isBuyMore && spreeData.hasBuy)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            if (ad.type == PopupAdsType.Competition)
            {
                CompetitionDatas compData = CompetitionController.instance.GetCompetitionById(int.Parse(ad.detail));
                if (compData != null)
                {
                    if (compData.isFinish == 1)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            if (!File.Exists(path + ad.url.GetHashCode()))
            {
                StartCoroutine(ad.LoadServerImage(path, ad.url));
            }
            else
            {
                StartCoroutine(ad.LoadLocalImage("file:///" + path + ad.url.GetHashCode()));
            }
            // The ad joins the list before its image finishes loading; its `loaded` flag tells
            // readers when it is usable.
            adsList.Add(ad);
        }
        /// <summary>
        /// Called by PopupAds after each successful load; the event is raised only when someone has
        /// subscribed.
        /// </summary>
        public void ImageLoaded()
        {
            if (OnImageLoaded != null)
            {
                OnImageLoaded();
            }
        }

        public int GetAdsCount(PopupAdsPos pos)
        {
            int count = 0;
            foreach (PopupAds ads in adsList)
            {
                if (ads.pos == pos)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Deletes each cache file whose name matches no ad URL's hash, and every file when the
        /// list is empty. The inner loop deletes when it reaches the last ad without a match: with
        /// 3 ads and no match, the delete happens at index 2, and a match breaks out first.
        /// </summary>
        public void DeleteUselessImage()
        {
            DirectoryInfo tempFileInfo = new DirectoryInfo(path);
            FileInfo[] fis = tempFileInfo.GetFiles();
            foreach (FileInfo file in fis)
            {
                if (adsList.Count == 0)
                {
                    if (File.Exists(path + file.Name))
                    {
                        File.Delete(path + file.Name);
                    }
                    continue;
                }
                int index = 0;
                foreach (PopupAds ad in adsList)
                {
                    if (ad.url.GetHashCode().ToString().Equals(file.Name))
                    {
                        break;
                    }
                    if (index >= adsList.Count - 1)
                    {
                        if (File.Exists(path + file.Name))
                        {
                            File.Delete(path + file.Name);
                        }
                    }
                    index++;
                }
            }
        }
    }
}
