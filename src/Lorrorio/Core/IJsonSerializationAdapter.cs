namespace Lorrorio.Core
{
    /// <summary>
    /// The JSON library behind Serializer.
    /// </summary>
    public interface IJsonSerializationAdapter
    {
        T Decode<T>(string json);
    }
}
