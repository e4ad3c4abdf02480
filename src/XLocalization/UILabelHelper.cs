/*
 * On Awake, sets the sibling UILabel's font from the current language's Font folder. Only when the
 * label has no text, it fills the label with the translation for StringKey, turning placeholders
 * back into line breaks.
 */
using UnityEngine;

namespace XLocalization
{
    /// <summary>
    /// UILabel 本地化控制器
    /// </summary>
    public class UILabelHelper:MonoBehaviour
    {
        public string StringKey;
        public string StringValue;
        public string StringFont;

        private void Awake()
        {
            var uiLabel = GetComponent<UILabel>();
            if (null != uiLabel)
            {
                uiLabel.trueTypeFont = ResLoader.Load<Font>("Font/" + StringFont);
                if (string.IsNullOrEmpty(uiLabel.text))
                {
                    uiLabel.text = Config.RecoverNewLine(Translator.Localize(StringKey));
                }
            }
        
        }
	
    }
}
