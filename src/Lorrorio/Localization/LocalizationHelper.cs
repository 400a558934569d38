/*
 * Keeps the localization data file in the persistent data path in step with the copy shipped in
 * the localization bundle, then loads it and picks a locale. CheckAndUpdateFile loads the bundle
 * fresh, compares MD5 hashes of the bundled bytes and the saved file, and rewrites the file only
 * when it is missing or different. GetBestLocale maps the system language to a locale code and
 * falls back to EN-US when that code is not among the build's supported languages. GetCountry asks
 * the Android default locale for its country, which is used only to split English into British and
 * American.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Lorrorio.AssetBundles;
using Lorrorio.ContentManager;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.Localization
{
    /// <summary>
    /// Because bundles can't (shouldn't) access the persitent path, and WWW can't access arbitrary bundles.
    /// Hack: Use ContentProvider to fetch a bundle in memory, save it to persitent uncompressed, all right!
    /// </summary>
    public class LocalizationHelper
    {
        private const string LocalizationFileName = "localization_data.hiberloc.bytes";

        /// <summary>
        /// Coroutine that must finish before localized strings are available, since
        /// Localization.Load and SetLocale run at its very end.
        /// </summary>
        public static IEnumerator CheckAndUpdateFile()
        {
            // Reload the localization bundle because we can't get the fresh asset
            if (!SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(BundleDependencies.Localization))
            {
                var loadBundleTask = new Task(SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(BundleDependencies.Localization), true);
                while(loadBundleTask.Running)
                {
                    yield return null;
                }
            }
            else
            {
                // An already loaded bundle is unloaded, passing true, before it is loaded again.
                SingletonBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(BundleDependencies.Localization, true);

                var loadBundleTask = new Task(SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(BundleDependencies.Localization), true);
                while(loadBundleTask.Running)
                {
                    yield return null;
                }
            }

            // Destination in the persistent data path that Localization.Load reads from.
            var persistentPath = string.Format("{0}/{1}", Application.persistentDataPath, LocalizationFileName);

            var localization = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Localization, LocalizationFileName, null) as TextAsset;

            yield return null;

            var bytes = localization.bytes;

            // Both hashes stay empty when no saved file exists; that case always leads to a write.
            var persistentMD5 = string.Empty;
            var streamingMD5 = string.Empty;


            var exists = File.Exists(persistentPath);
            if(exists)
            {
                // One MD5 instance hashes both the bundled bytes and the saved file;
                // BitConverter.ToString turns each digest into a dash-separated hex string, so the
                // two can be compared as strings.
                using(var md5 = MD5.Create())
                {
                    streamingMD5 = BitConverter.ToString(md5.ComputeHash(bytes));
                    using(var stream = File.OpenRead(persistentPath))
                    {
                        persistentMD5 = BitConverter.ToString(md5.ComputeHash(stream));
                    }
                }
            }

            // The file is written only when it is missing or its hash differs, so an unchanged
            // file is left alone.
            if(!exists || (exists && persistentMD5 != streamingMD5))
            {
                // We have the right content, write it to the persistent path
                File.WriteAllBytes(persistentPath, bytes);
            }

            Localization.Load(persistentPath);
            // The locale comes from the device's system language each time, so it is reapplied on
            // every run of this coroutine.
            Localization.SetLocale(GetBestLocale(Application.systemLanguage));
        }


        /// <summary>
        /// Maps a system language to a locale code such as "DE-DE", then keeps it only if
        /// BuildInfo.SupportedLanguages contains it, ignoring case; otherwise the result is
        /// "EN-US".
        /// </summary>
        public static string GetBestLocale(SystemLanguage language)
        {
            var languageCode = "";
            switch(language)
            {
                case SystemLanguage.English:
                    // Example: English with country "gb" becomes "GB" after ToUpper, giving EN-GB;
                    // country "us" or an empty string gives EN-US.
                    languageCode = GetCountry().ToUpper().Contains("GB") ? "EN-GB" : "EN-US";
                    break;
                case SystemLanguage.German:
                    languageCode = "DE-DE";
                    break;
                case SystemLanguage.French:
                    languageCode = "FR-FR";
                    break;
                case SystemLanguage.Spanish:
                    languageCode = "ES-ES";
                    break;
                case SystemLanguage.Italian:
                    languageCode = "IT-IT";
                    break;
                case SystemLanguage.Japanese:
                    languageCode = "JA-JP";
                    break;
                case SystemLanguage.Korean:
                    languageCode = "KO-KR";
                    break;
                case SystemLanguage.Portuguese:
                    languageCode = "PT-BR";
                    break;
                case SystemLanguage.Russian:
                    languageCode = "RU-RU";
                    break;
                case SystemLanguage.Chinese:
                // All three Chinese variants map to the single ZH-CN code.
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                    languageCode = "ZH-CN";
                    break;
                default:
                    languageCode = "EN-US";
                    break;
            }

            // Example: if German is the system language but "DE-DE" is not in SupportedLanguages,
            // the result is EN-US.
            var bestLanguage = BuildInfo.SupportedLanguages.Any(l => l.ToLower() == languageCode.ToLower()) ?
                                    languageCode :
                                    "EN-US";
            return bestLanguage;
        }

        /// <summary>
        /// Returns the country code of the default Java locale, or an empty string if any of the
        /// Java calls throws.
        /// </summary>
        public static string GetCountry()
        {
            try
            {
                var clazz = new AndroidJavaClass("java.util.Locale");
                var obj = clazz.CallStatic<AndroidJavaObject>("getDefault");
                var country = obj.Call<string>("getCountry");
                return country;
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }
    }
}
