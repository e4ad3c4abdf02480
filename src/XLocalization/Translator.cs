/*
 * Supplies localized strings from three JSON key-value files in the current language's TextAsset
 * folder, read into one dictionary on the first lookup. A key found again replaces the earlier
 * value and logs an error. A missing key logs an error and returns an empty string.
 */
using System.Collections.Generic;
using UnityEngine;
using XPlugin.Data.Json;
namespace XLocalization
{
	internal static class Translator
	{

		private static Dictionary<string,string> kvMap;

		private static bool initFlag=false;
		
		private static void initializeOnce()
		{
			if (initFlag)
				return;
			
			initFlag=true;
			kvMap = new Dictionary<string,string> ();
			// Load order matters on duplicate keys: GoString overrides UIPrefabString, which
			// overrides CodeString.
			loadJsonData ( Config.SystemLang.ToString () + "/TextAsset/CodeString");
			loadJsonData ( Config.SystemLang.ToString () + "/TextAsset/UIPrefabString");
			loadJsonData ( Config.SystemLang.ToString () + "/TextAsset/GoString");
		}

		private static void loadJsonData(string path)
		{
			var textAsset = Resources.Load<TextAsset> (path);
			if (null == textAsset) {
				Debug.LogError ("没有找到当前语言对应的资源" + path);
				return ;
			}

			var jObject = JObject.Parse (textAsset.text);
			foreach (var item in jObject) {
				if (kvMap.ContainsKey (item.Name)) {
					Debug.LogError (string.Format ("发现重复的key{0},将替换该key对应的值", item.Name));
					kvMap [item.Name] = item.AsString ();
				} else {
					kvMap.Add (item.Name, item.AsString ());
				}
			}
		}

		public static string Localize (string key)
		{
			initializeOnce ();
			string value = null;
			if (kvMap.TryGetValue (key, out value)) {
				// Only this overload turns a literal backslash-n into "\r\n".
				return value.Replace ("\\n", "\r\n");
			} else {
				Debug.LogError ("没有找到相应的本地化字符串:" + key);
				return string.Empty;
			}
		}

		public static string Localize (string key, params object[] args)
		{
			initializeOnce ();
			string value = null;
			if (kvMap.TryGetValue (key, out value)) {
				// This overload formats the value with args and leaves backslash-n sequences
				// unchanged.
				return string.Format (value, args);
			} else {
				Debug.LogError ("没有找到相应的本地化字符串:" + key);
				return string.Empty;
			}
		}

	}
}
