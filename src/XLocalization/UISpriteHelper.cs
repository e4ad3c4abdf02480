/*
 * On Awake, points the sibling UISprite at the atlas loaded from the current language's Atlas
 * folder and sets its sprite name, keeping both the sprite and the name in fields. Without a
 * UISprite nothing happens.
 */
using System;
using UnityEngine;

namespace XLocalization
{
    /// <summary>
    /// UISprite 本地化控制器
    /// </summary>
    public class UISpriteHelper : MonoBehaviour
    {
        public string AtlasName;
        public string SpriteName;
        private UISprite saveUISprite;

        private string saveSpriteName = String.Empty;

        public void Awake()
        {
            saveUISprite = gameObject.GetComponent<UISprite>();
            if (null != saveUISprite)
            {
                saveUISprite.atlas = ResLoader.Load<UIAtlas>("Atlas/" + AtlasName); ;
                saveUISprite.spriteName = SpriteName;
                saveSpriteName = SpriteName;
            }
        }
	
    }
}
