/*
 * Serves build settings from a key/value dictionary that is parsed on first use. Typed accessors
 * turn missing keys into defaults rather than errors. RefreshConfiguration parses the file again
 * and swaps in the whole dictionary at once. Parsing applies the port override before
 * substitution, so placeholders always take the final port. The integer and enum accessors still
 * throw when a value is present but does not parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// The build's settings, read from the plain settings file shipped with the game
    /// (Resources/BuildInfo: one "Key=Value" a line, '#' starts a comment). Service settings are
    /// keyed "ServiceId.ConfiguredItem.Name"; "{ServerPort}" in a value is replaced by the ServerPort
    /// setting, which the environment variable GAME_SERVER_PORT overrides when set.
    /// </summary>
    public static class BuildInfo
    {
        private const string SettingsResource = "BuildInfo";
        private const string ServerPortKey = "ServerPort";
        private const string ServerPortVariable = "GAME_SERVER_PORT";

        /// <summary>
        /// This stays null until the first read through Settings and is only ever replaced whole.
        /// </summary>
        private static Dictionary<string, string> _settings;

        private static Dictionary<string, string> Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = ReadSettings();
                }
                return _settings;
            }
        }

        public static string AppName
        {
            get { return Value("AppName"); }
        }

        public static string AppVersionId
        {
            get { return Value("AppVersionId"); }
        }

        public static string AppVersionBuildId
        {
            get { return Value("AppVersionBuildId"); }
        }

        public static TargetPlatform AppBuildTargetPlatform
        {
            get { return EnumValue<TargetPlatform>("AppBuildTargetPlatform"); }
        }

        public static StoreId AppStoreId
        {
            get { return EnumValue<StoreId>("AppStoreId"); }
        }

        public static bool AppBuildIsDebug
        {
            // Debug and Release are tested separately, so any other configuration makes both
            // false. An unset key yields the enum's zero value, which may be one of these two.
            get { return EnumValue<BuildConfiguration>("AppBuildConfiguration") == BuildConfiguration.Debug; }
        }

        public static bool AppBuildIsRelease
        {
            get { return EnumValue<BuildConfiguration>("AppBuildConfiguration") == BuildConfiguration.Release; }
        }

        public static string AppHttpAcceptEncoding
        {
            get { return Value("AppHttpAcceptEncoding"); }
        }

        public static IEnumerable<string> SupportedLanguages
        {
            get { return ListValue("SupportedLanguages"); }
        }

        public static string ServiceSerializationFormat
        {
            get { return Value("ServiceSerializationFormat"); }
        }

        public static int ClientUnityAppHttpRequestTimeoutInMilliseconds
        {
            get { return IntValue("ClientUnityAppHttpRequestTimeoutInMilliseconds"); }
        }

        public static int ClientUnityAppGameCenterBugTimeoutInSeconds
        {
            get { return IntValue("ClientUnityAppGameCenterBugTimeoutInSeconds"); }
        }

        public static int ClientUnityAppSwrveGameId
        {
            get { return IntValue("ClientUnityAppSwrveGameId"); }
        }

        public static string ClientUnityAppSwrveApiKey
        {
            get { return Value("ClientUnityAppSwrveApiKey"); }
        }

        public static string ServiceAppsFlyerDevKey
        {
            get { return Value("ServiceAppsFlyerDevKey"); }
        }

        public static bool ServiceAppsFlyerIOSIsSandbox
        {
            // Only "true" in any letter case counts; an unset key reads as empty and gives false.
            get { return Value("ServiceAppsFlyerIOSIsSandbox").ToLower() == "true"; }
        }

        public static string ServiceGooglePlayDataAppId
        {
            get { return Value("ServiceGooglePlayDataAppId"); }
        }

        public static string ServiceFaqUrl
        {
            get { return Value("ServiceFaqUrl"); }
        }

        public static string ServiceFacebookUrl
        {
            get { return Value("ServiceFacebookUrl"); }
        }

        public static string ServiceTwitterUrl
        {
            get { return Value("ServiceTwitterUrl"); }
        }

        public static string ServiceAppPrivacyUrl
        {
            get { return Value("ServiceAppPrivacyUrl"); }
        }

        public static string ServiceAppTermsOfServiceUrl
        {
            get { return Value("ServiceAppTermsOfServiceUrl"); }
        }

        public static string ServiceSurveyUrl
        {
            get { return Value("ServiceSurveyUrl"); }
        }

        /// <summary>
        /// The root URL a service of the app is reached at, without a trailing slash.
        /// </summary>
        public static string ServiceAppBasedConnectRootUrl(ServiceId serviceId, ConfiguredItem item)
        {
            // TrimEnd removes every trailing slash, so "root//" becomes "root". An unset key gives
            // an empty string.
            return ServiceDataValueAsString(serviceId, item, "RootUrl").TrimEnd('/');
        }

        public static string ServiceDataValueAsString(ServiceId serviceId, ConfiguredItem item, string name)
        {
            // The key is built from the enum member names: service X, item y and name RootUrl look
            // up "X.y.RootUrl". The lookup is case-sensitive.
            return Value(string.Format("{0}.{1}.{2}", serviceId, item, name));
        }

        /// <summary>
        /// The service's connect ids (comma separated "ConnectIds" setting); empty when unset.
        /// </summary>
        public static IEnumerable<string> ServiceConnectIdList(ServiceId serviceId, ConfiguredItem item)
        {
            return ListValue(string.Format("{0}.{1}.ConnectIds", serviceId, item));
        }

        /// <summary>
        /// Reads the settings file again. A missing or unreadable file ends the operation with an
        /// exception, which its TaskEnumerator reports as a failure; the settings read before stay.
        /// </summary>
        public static IEnumerator RefreshConfiguration()
        {
            // The field is assigned only after a complete parse, so readers never see a
            // half-filled dictionary.
            _settings = ReadSettings();
            // All the work happens in the first MoveNext; yield break then ends the iterator
            // without a pause.
            yield break;
        }

        private static Dictionary<string, string> ReadSettings()
        {
            TextAsset file = Resources.Load<TextAsset>(SettingsResource);

            var settings = new Dictionary<string, string>();
            // Splitting on '\n' alone leaves the '\r' of CRLF line endings, which the Trim below
            // removes.
            foreach (string rawLine in file.text.Split('\n'))
            {
                string line = rawLine.Trim();
                int separator = line.IndexOf('=');
                // Lines without '=' are ignored. A line such as "=x" is kept and stored under an
                // empty key.
                if (line.Length == 0 || line.StartsWith("#") || separator < 0)
                {
                    continue;
                }
                // Only the first '=' splits the line, so "A=b=c" stores "b=c" under A. A later
                // duplicate key overwrites the earlier one.
                settings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }

            string port = Environment.GetEnvironmentVariable(ServerPortVariable);
            // The environment variable overrides the file's ServerPort only when it is non-empty.
            if (!string.IsNullOrEmpty(port))
            {
                settings[ServerPortKey] = port;
            }
            string serverPort;
            if (settings.TryGetValue(ServerPortKey, out serverPort))
            {
                // The keys are copied first because assigning through the indexer while
                // enumerating Keys would invalidate the enumerator.
                foreach (string key in settings.Keys.ToList())
                {
                    // With ServerPort=8080, a value "host:{ServerPort}" becomes "host:8080".
                    // Without any ServerPort, placeholders stay as written.
                    settings[key] = settings[key].Replace("{" + ServerPortKey + "}", serverPort);
                }
            }
            return settings;
        }

        /// <summary>
        /// An unset key reads as an empty string.
        /// </summary>
        private static string Value(string key)
        {
            string value;
            return Settings.TryGetValue(key, out value) ? value : string.Empty;
        }

        private static int IntValue(string key)
        {
            string value = Value(key);
            // An empty or unset value gives 0. Anything else must be an int: "30" gives 30, while
            // "30s" makes int.Parse throw.
            return value.Length == 0 ? 0 : int.Parse(value);
        }

        private static T EnumValue<T>(string key) where T : struct
        {
            string value = Value(key);
            // Enum.Parse here is case-sensitive and also accepts numeric strings such as "2".
            return value.Length == 0 ? default(T) : (T)Enum.Parse(typeof(T), value);
        }

        private static IEnumerable<string> ListValue(string key)
        {
            // Empty pieces are dropped before trimming, so "en,,fr" gives en and fr, but "en, ,fr"
            // keeps an empty middle entry. An unset key gives an empty array.
            return Value(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
        }
    }
}
