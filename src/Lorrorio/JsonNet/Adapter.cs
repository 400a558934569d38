using Lorrorio.Core;
using Newtonsoft.Json;

namespace Lorrorio.JsonNet
{
    /// <summary>
    /// Serializer's JSON adapter over Json.NET with its default settings.
    /// </summary>
    public class Adapter : IJsonSerializationAdapter
    {
        public T Decode<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
