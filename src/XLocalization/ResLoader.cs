/*
 * Loads Unity resources from a folder named after the current language and caches them by path;
 * for example "Font/Arial" under en_US becomes "en_US/Font/Arial".
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using XLocalization;

namespace XLocalization
{
	internal static class ResLoader
	{
		private static Dictionary<string,UnityEngine.Object> cacheMap=new Dictionary<string, UnityEngine.Object>();

		public static TYPE Load<TYPE>(string path)where TYPE:UnityEngine.Object
		{
			path = Config.SystemLang.ToString () + "/" + path;
			UnityEngine.Object _res=null;
			if (cacheMap.TryGetValue (path, out _res)) {
				return _res as TYPE;
			}

			_res = Resources.Load (path, typeof(TYPE));

			// Failed loads are not cached, so a later call tries Resources.Load again.
			if (null != _res)
				cacheMap.Add (path, _res);

			return _res as TYPE;
		}
		
		public static UnityEngine.Object Load(string path)
		{
			path = Config.SystemLang.ToString () + "/" + path;
			UnityEngine.Object _res=null;
			if (cacheMap.TryGetValue (path, out _res)) {
				return _res;
			}
			
			_res = Resources.Load (path);
			
			if (null != _res)
				cacheMap.Add (path, _res);
			
			return _res;
		}
	}
}
