// Stand-in for the game's server (not the maker's code): the game data file the client ships
// (MarcoTransfer, Thrift binary), read through the game's own data service base, which also
// registers every table with the ComponentManager so ids resolve as in the game.
using System.IO;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    public class GameDataFile : BaseDataService
    {
        public const string DefaultPath = "Assets/StreamingAssets/AssetBundles/data/MarcoTransfer.bin.txt";

        public GameData Read(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            {
                var transfer = new MarcoTransfer();
                transfer.Read(new TBinaryProtocol(new TStreamTransport(stream, stream)));
                ReadMarcoTransfer(transfer);
            }
            return _gameData;
        }
    }
}
