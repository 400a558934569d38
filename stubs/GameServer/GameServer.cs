// Stand-in for the game's server (not the maker's code): an HTTP server on 127.0.0.1 answering the
// paths, methods and status codes of the client's services, in the wire format the client uses
// (Content-Type/Accept: Thrift binary, Thrift JSON or JSON, through the game's GameSerializer),
// accepting gzip bodies. Calls other than the kill switch, the version check, the guest identifier
// and the login need a bearer token this server issued (401 otherwise). State lives in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Unity.BuildTools;
using Thrift.Protocol;

namespace GameServer
{
    public class GameServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly string _dataPath;
        private readonly Dictionary<string, Account> _accountsByIdentifier = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _accountsByToken = new Dictionary<string, Account>();
        private readonly Dictionary<string, string> _guestIdentifiersByDevice = new Dictionary<string, string>();
        private GameRules _rules;
        private Routes _routes;

        public GameServer(int port, string dataPath = GameDataFile.DefaultPath)
        {
            Port = port;
            _dataPath = dataPath;
        }

        public int Port { get; private set; }

        public string RootUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public void Start()
        {
            string design = Path.Combine(Path.GetDirectoryName(_dataPath), "DesignConfiguration.bin.txt");
            _rules = new GameRules(new GameDataFile().Read(_dataPath), GameSerializer.Decode<DesignConfiguration>(File.ReadAllBytes(design), SerializationFormat.ThriftBinary));
            _routes = new Routes(_rules, this);
            _listener.Prefixes.Add(RootUrl + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            byte[] body = null;
            try
            {
                object answer;
                lock (_lock)
                {
                    answer = Route(context);
                }
                if (answer is string)
                {
                    response.ContentType = "text/plain";
                    body = Encoding.UTF8.GetBytes((string)answer);
                }
                else if (answer is TBase)
                {
                    SerializationFormat format = FormatOf(context.Request.Headers["Accept"]);
                    response.ContentType = MediaType(format);
                    body = GameSerializer.Encode((TBase)answer, format);
                }
                response.StatusCode = 200;
            }
            catch (Refusal refusal)
            {
                response.StatusCode = refusal.Status;
                response.StatusDescription = refusal.Message.Length > 0 ? new string(refusal.Message.Where(c => c >= ' ' && c < 127).ToArray()) : response.StatusDescription;
            }
            catch (Exception e) when (e is DecodeFailedException || e is Thrift.TException || e is InvalidDataException || e is Newtonsoft.Json.JsonException)
            {
                response.StatusCode = 400;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + ": " + e);
                response.StatusCode = 500;
            }
            try
            {
                if (body != null)
                {
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        private object Route(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string key = context.Request.HttpMethod + " /" + string.Join("/", path.Select((s, i) => IsParameter(path, i) ? "*" : s));
            switch (key)
            {
                case "GET /":
                    return "up";
                case "GET /version/*/platform/*":
                    return new VersionResponse
                    {
                        Mandatory_update = IsOlder(path[1], BuildInfo.AppVersionId),
                        Latest_client_version = BuildInfo.AppVersionId,
                        Latest_data_version = BuildInfo.AppVersionId
                    };
                case "POST /player/identifier":
                    return GuestIdentifier(Read<ServiceRequestDetermineGuestIdentifier>(context));
                case "POST /player/init":
                    return Init(Read<ServiceRequestInit>(context));
            }
            Account account = Caller(context);
            switch (key)
            {
                case "DELETE /player/account":
                    _accountsByIdentifier.Remove(account.Identifier);
                    _accountsByToken.Remove(account.Token);
                    return null;
                case "PUT /player/nickname":
                    return Nickname(account, Read<ServiceRequestSetNickname>(context));
            }
            return _routes.Answer(key, path, account, context);
        }

        /// <summary>
        /// Path segments that carry a value: the version and platform of the version check, and ids.
        /// </summary>
        private static bool IsParameter(string[] path, int index)
        {
            return (path[0] == "version" && (index == 1 || index == 3)) || (index > 0 && path[index].All(char.IsDigit) && path[index].Length > 0);
        }

        private static bool IsOlder(string version, string latest)
        {
            Version client, current;
            return Version.TryParse(version, out client) && Version.TryParse(latest, out current) ? client < current : version != latest;
        }

        private ServiceResponseDetermineGuestIdentifier GuestIdentifier(ServiceRequestDetermineGuestIdentifier request)
        {
            if (string.IsNullOrEmpty(request.Device_identifier))
                throw new Refusal(400, "no device identifier");
            string identifier;
            if (!_guestIdentifiersByDevice.TryGetValue(request.Device_identifier, out identifier))
                _guestIdentifiersByDevice[request.Device_identifier] = identifier = Guid.NewGuid().ToString();
            return new ServiceResponseDetermineGuestIdentifier { Guest_identifier = identifier };
        }

        /// <summary>
        /// Logs in a guest by its identifier, opening the account on its first login, with a new
        /// token each time. There is no Facebook here to check a Facebook token with: those logins
        /// are refused.
        /// </summary>
        private ServiceResponseInit Init(ServiceRequestInit request)
        {
            if (!string.IsNullOrEmpty(request.Facebook_token))
                throw new Refusal(403, "no Facebook to check the token with");
            if (string.IsNullOrEmpty(request.Identifier))
                throw new Refusal(400, "no identifier");
            if (request.Application_id != BuildInfo.ServiceDataValueAsString(ServiceId.LorrorioGameGateway, ConfiguredItem.app, "AppId"))
                throw new Refusal(403, "unknown application");
            Account account;
            bool isNew = !_accountsByIdentifier.TryGetValue(request.Identifier, out account);
            if (isNew)
            {
                account = new Account { Id = _accountsByIdentifier.Count + 1, Identifier = request.Identifier, Player = _rules.NewPlayer(request) };
                foreach (Character character in _rules.Configuration.DefaultCharacters ?? new List<Character>())
                    _rules.AddCharacter(account, character, true);
                _accountsByIdentifier[account.Identifier] = account;
            }
            else
            {
                _accountsByToken.Remove(account.Token);
                account.Player.TimeZone = request.TimeZone ?? account.Player.TimeZone;
            }
            account.Token = Guid.NewGuid().ToString("N");
            _accountsByToken[account.Token] = account;
            _rules.RegenerateEnergy(account);
            return new ServiceResponseInit
            {
                Account = new ServerAccount { Identifier = account.Identifier, Account_id = account.Id, Token = account.Token, Is_new = isNew, Type = "guest", SwrveId = request.SwrveUserId },
                Profile = account.Profile,
                Inventory = account.Inventory,
                DateISO = GameRules.NowIso
            };
        }

        /// <summary>
        /// A nickname of letters and digits that no other account has.
        /// </summary>
        private ServerProfile Nickname(Account account, ServiceRequestSetNickname request)
        {
            string nickname = (request.Nickname ?? string.Empty).Trim();
            if (nickname.Length == 0 || !nickname.All(char.IsLetterOrDigit))
                throw new Refusal(406, "letters and digits only");
            if (_accountsByIdentifier.Values.Any(a => a != account && string.Equals(a.Nickname, nickname, StringComparison.OrdinalIgnoreCase)))
                throw new Refusal(409, "nickname taken");
            account.Nickname = nickname;
            return account.Profile;
        }

        public IEnumerable<Account> Accounts
        {
            get { return _accountsByIdentifier.Values; }
        }

        private Account Caller(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"] ?? string.Empty;
            Account account;
            if (!authorization.StartsWith("Bearer ") || !_accountsByToken.TryGetValue(authorization.Substring(7), out account))
                throw new Refusal(401, "no token this server issued");
            return account;
        }

        /// <summary>
        /// The request's body in the wire format its Content-Type names, gunzipped when sent gzip.
        /// </summary>
        public static T Read<T>(HttpListenerContext context) where T : TBase, new()
        {
            var bytes = new MemoryStream();
            Stream body = context.Request.InputStream;
            if (string.Equals(context.Request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase))
                body = new GZipStream(body, CompressionMode.Decompress);
            body.CopyTo(bytes);
            return GameSerializer.Decode<T>(bytes.ToArray(), FormatOf(context.Request.ContentType));
        }

        /// <summary>
        /// The wire format of a media type: the build's own format when it has that media type.
        /// </summary>
        private static SerializationFormat FormatOf(string mediaType)
        {
            SerializationFormat configured = GameSerializer.GetConfiguredSerializationFormat();
            if (mediaType == null || mediaType == MediaType(configured))
                return configured;
            return mediaType.StartsWith("application/json") ? SerializationFormat.Json
                : mediaType.StartsWith("application/x-thrift-json") ? SerializationFormat.ThriftJson
                : SerializationFormat.ThriftBinary;
        }

        private static string MediaType(SerializationFormat format)
        {
            switch (format)
            {
                case SerializationFormat.ThriftJson:
                    return "application/x-thrift-json";
                case SerializationFormat.ThriftSimpleJson:
                case SerializationFormat.Json:
                    return "application/json";
                default:
                    return "application/x-thrift";
            }
        }
    }
}
