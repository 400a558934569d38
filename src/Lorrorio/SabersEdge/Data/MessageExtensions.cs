/*
 * Resolves the text shown for a message's title or description from a string map. A "locID" entry
 * wins and is looked up in the Localization table. Otherwise the entry for the device-language key
 * is used, then "enUS". If none of these keys is present, the result is an empty string.
 */
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Data
{
	public static class MessageExtensions
	{
		public static string GetLocalizedTitle(this Message message)
		{
			return GetLocalizedMessageText(message.TitleLocalizationMap);
		}
		
		public static string GetLocalizedDescription(this Message message)
		{
			return GetLocalizedMessageText(message.MessageLocalizationMap);
		}

		private static string GetLocalizedMessageText(Dictionary<string, string> localizationMap)
		{
			string locale = GetLocale();
			
			if (localizationMap.ContainsKey("locID"))
				return Localization.Localization.GetString(localizationMap["locID"]);

			if (localizationMap.ContainsKey(locale))
				return localizationMap[locale];
            
			if (localizationMap.ContainsKey("enUS"))
				return localizationMap["enUS"];

			return string.Empty;
		}

		private static string GetLocale()
		{
			// Maps the device language to a map key. Every Chinese variant becomes "zhCN" and
			// Portuguese becomes "ptBR". Any language not listed falls back to "enUS", the same
			// key used as the last-resort lookup.
			switch (UnityEngine.Application.systemLanguage)
			{
				case UnityEngine.SystemLanguage.English:
					return "enUS";
				case UnityEngine.SystemLanguage.German:
					return "deDE";
				case UnityEngine.SystemLanguage.French:
					return "frFR";
				case UnityEngine.SystemLanguage.Spanish:
					return "esES";
				case UnityEngine.SystemLanguage.Italian:
					return "itIT";
				case UnityEngine.SystemLanguage.Japanese:
					return "jaJP";
				case UnityEngine.SystemLanguage.Portuguese:
					return "ptBR";
				case UnityEngine.SystemLanguage.Chinese:
				case UnityEngine.SystemLanguage.ChineseSimplified:
				case UnityEngine.SystemLanguage.ChineseTraditional:
					return "zhCN";
				default:
					return "enUS";
			}
		}
	}
}
