namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// An inventory object that the server keeps a record of; ServerItem is null until the server
    /// has sent that record.
    /// </summary>
    public interface IServerSyncable
    {
        ServerItem ServerItem { get; set; }
    }
}
