namespace Lorrorio.Core
{
    /// <summary>
    /// JSON front end; the library doing the work is the adapter installed at boot
    /// (SetJsonSerializer). Decoding before an adapter is set throws.
    /// </summary>
    public static class Serializer
    {
        private static IJsonSerializationAdapter _jsonAdapter;

        public static bool HasJsonAdapter
        {
            get { return _jsonAdapter != null; }
        }

        public static void SetJsonSerializationAdapter(IJsonSerializationAdapter adapter)
        {
            _jsonAdapter = adapter;
        }

        public static T JsonDecode<T>(string json)
        {
            return _jsonAdapter.Decode<T>(json);
        }
    }
}
