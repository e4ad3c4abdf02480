/*
 * Decides which language the localization code uses and converts line breaks to and from a
 * placeholder. The first read of SystemLang loads a JSON config resource with a default language
 * and a list of enabled languages. It then maps the device language to a LangEnum and falls back
 * to the default when that language is not enabled.
 */
using System.Collections.Generic;
using XPlugin.Data.Json;
using UnityEngine;
using System;
namespace XLocalization
{

	public static class Config
	{

		public const string LANG_CONFIG_PATH = "DefaultLang";

		public const string NEWLINE_PLACEHOLDER = "$$$";

		private static LangEnum systemLang;

		private static readonly Dictionary<LangEnum,string> langPathMap=new Dictionary<LangEnum, string>{
			{LangEnum.Unkonwn,string.Empty},
			{LangEnum.zh_CN,"zh_CN/"},
			{LangEnum.zh_TW,"zh_TW/"},
			{LangEnum.en_US,"en_US/"},
		};

		public static string ReplaceNewLine(string str)
		{
			// "\r\n" is replaced first, so "a\r\nb" becomes "a$$$b"; if "\n" went first, the pair
			// would leave a stray "\r".
			return str.Replace("\r\n", NEWLINE_PLACEHOLDER).Replace("\r", NEWLINE_PLACEHOLDER).Replace("\n", NEWLINE_PLACEHOLDER);
		}

		public static string RecoverNewLine(string str)
		{
			// Every placeholder comes back as "\r\n", whatever break it replaced.
			return str.Replace(NEWLINE_PLACEHOLDER, "\r\n");
		}


		private static bool initFlag=false;

		private static void initializeOnce()
		{
			if (initFlag)
				return;
			
			initFlag=true;
			var textAsset=Resources.Load<TextAsset>(LANG_CONFIG_PATH);

			LangEnum _defaultLangEnum = LangEnum.zh_CN;
			Dictionary<string, bool> _validLanguageMap = new Dictionary<string, bool>();
			// Without the config asset the enabled list stays empty, so the check at the end
			// always resets the language to zh_CN.
			if (null != textAsset) {
				var jobject = JObject.Parse (textAsset.text);
				_defaultLangEnum = (LangEnum)jobject["DefaultLanguage"].OptInt (0);
				foreach (var jToken in jobject["LanguageList"].AsObject()) {
					if (jToken.OptBool (false)) {
						_validLanguageMap [jToken.Name] = true;
					}
				}
			}

			Debug.Log ("systemLanguage:"+Application.systemLanguage);
			switch (Application.systemLanguage) {
			case SystemLanguage.Chinese:
				if (BillingManager.IsChineseSimplified())
				{
					systemLang = LangEnum.zh_CN;
				}else
				{
					systemLang = LangEnum.zh_TW;
				}
				break;
			case SystemLanguage.English:
				systemLang = LangEnum.en_US;
				break;
			case SystemLanguage.Indonesian:
				systemLang = LangEnum.id_ID;
				break;
			default:
				systemLang=_defaultLangEnum;
				break;
			}
				
			// Uses the enum name, so LanguageList keys must match names such as "en_US".
			if (!_validLanguageMap.ContainsKey (systemLang.ToString ()))
				systemLang = _defaultLangEnum;

		}

		public static LangEnum SystemLang {
			get {
				initializeOnce ();
				return systemLang;
			}
		}

	}
}
