using System;

namespace XLocalization
{

	/// <summary>
	/// Holds either a translation key or a fixed text set by assignment from a string; a fixed text
	/// that is not empty wins.
	/// </summary>
	[Serializable]
	public class StringHelper
	{

		public string Key = string.Empty;

		private string userValue;

		public override string ToString ()
		{
			if (string.IsNullOrEmpty (userValue))
				return XLocalization.Config.RecoverNewLine ( Translator.Localize(Key));
			else
				return userValue;
		}

		public static implicit operator string (StringHelper strLoc)
		{
			if (string.IsNullOrEmpty (strLoc.userValue))
				return XLocalization.Config.RecoverNewLine ( Translator.Localize(strLoc.Key));
			else
				return strLoc.userValue;
		}

		/// <summary>
		/// Key stays empty here, so an empty string assigned later looks up the empty key.
		/// </summary>
		public static implicit operator StringHelper (string str)
		{
			return new StringHelper { userValue = str };
		}

	}
}
