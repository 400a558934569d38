/*
 * Logs the player in to the game backend, either as a guest or with a Facebook token, and keeps
 * the resulting user identifier and account number for later calls. Guest login first gets an
 * identifier through GetIdentifier, which reuses a locally stored one or asks the server and
 * stores its answer, then posts that identifier to player/init from inside the callback. Facebook
 * login posts to the same endpoint directly. Both paths send a device identifier hashed by
 * HashIdentifier, and once the init response decodes they replace the stored user and account
 * identifiers with the server's values. The other operations (account existence check, migration,
 * reset, server time) use authenticated headers and report only a result code or value through
 * their callbacks.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Http;
using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// The authentication service. This service is respinsible to managing the logged in user and any authentication issues in
    /// the process of determining who is logged in.
    /// </summary>
    public class AuthenticationService : BackendServiceBase, IAuthenticationService
    {
        /// <summary>
        /// Holds the identifier sent with the last init request and is overwritten with the
        /// server's account identifier on success; it stays empty until a login gets as far as
        /// sending a request.
        /// </summary>
        private string _userId = string.Empty;
        /// <summary>
        /// -1 means no init response has been decoded yet; only a successful login changes it.
        /// </summary>
        private int _accountId = -1;

        /// <summary>
        /// AuthenticationService currently doesn't have any dependancies on ther classes. So implemented as an autoinstantiating class.
        /// </summary>
        public AuthenticationService()
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IAuthenticationService reference. After a failed login it may still hold the identifier
        /// that was sent rather than one the server confirmed.
        /// </summary>
        string IAuthenticationService.UserID
        {
            get
            {
                return _userId;
            }
        }

        /// <summary>
        /// Returns -1 until a login has decoded an init response.
        /// </summary>
        int IAuthenticationService.AccountID
        {
            get
            {
                return _accountId;
            }
        }

        /// <summary>
        /// When no identifier is stored, two requests run in sequence: GetIdentifier, then
        /// player/init inside its callback. onComplete is reached from whichever step ends the
        /// flow.
        /// </summary>
        void IAuthenticationService.LoginAsGuest(Action<LoginData> onComplete)
        {
            // Get the identifier
            
            GetIdentifier((id) =>
                    {
                        // Determine if we actually got an identifier
                        if (string.IsNullOrEmpty(id))
                        {
                            // A null or empty identifier from GetIdentifier (a failed or
                            // undecodable identifier request) lands here as Failure, before any
                            // field changes.
                            onComplete(new LoginData() { Result = AuthenticationServiceResult.Failure });
                            return;
                        }
        
                        _userId = id;
        
                        string endpointType = string.Format("{0}/player/init", EndpointUrl);
        
                        var offset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                        // The local UTC offset is sent as a signed hh:mm string. For example, -5 h
                        // -30 min becomes "-05:30" and +1 h becomes "+01:00"; Math.Abs keeps the
                        // hour and minute parts from carrying their own signs.
                        string offsetString = string.Format("{0}{1:00}:{2:00}", offset.Hours >= 0 ? "+" : "-", Math.Abs(offset.Hours), Math.Abs(offset.Minutes));
                        // Build the request to send to the server
                        var requestData = new ServiceRequestInit
                        {
                            Identifier = _userId,
                            Platform = Lorrorio.Unity.BuildTools.BuildInfo.AppBuildTargetPlatform.ToString(),
                            Application_id = Lorrorio.Unity.BuildTools.BuildInfo.ServiceDataValueAsString(Lorrorio.Unity.BuildTools.ServiceId.LorrorioGameGateway,
                                        Lorrorio.Unity.BuildTools.ConfiguredItem.app,
                                        "AppId"),
                            TimeZone = offsetString,
                            SwrveUserId = _userId,
                            Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
                        };
        
                        // Create the request
                        // NOTE: For the Init we need to send the headers we have available
                        CreateSecureRequest(endpointType, HttpMethod.POST, ThriftHeaders, requestData, (response) =>
                            {
                                // On a failed response _userId keeps the identifier assigned above
                                // and _accountId is left unchanged.
                                if (!response.Succeeded)
                                {
                                    onComplete(new LoginData() { Result = AuthenticationServiceResult.Failure });
                                    return;
                                }
        
                                try
                                {
                                    // Get the type
                                    ServiceResponseInit init = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseInit>(response.ResponseData);

                                    // The server's identifier replaces the one that was sent, so
                                    // later UserID reads reflect the account the server resolved.
                                    _userId = init.Account.Identifier;
                                    _accountId = init.Account.Account_id;

                                    // Success!
                                    onComplete(
                                        new LoginData()
                                        {
                                            Result = AuthenticationServiceResult.Success,
                                            ServerAccount = init.Account,
                                            ServerProfile = init.Profile,
                                            ServerItemInventory = init.Inventory,
                                            ServerTimeISO = init.DateISO
                                        }
                                    );
                                }
                                catch (DecodeFailedException)
                                {
                                    // Failure
                                    onComplete(new LoginData() { Result = AuthenticationServiceResult.Failure });
                                }
                            });
                    });
        }

        /// <summary>
        /// Sends the Facebook user id and access token to the same player/init endpoint as guest
        /// login, with no identifier lookup. Unlike the guest path, a failed response is reported
        /// as Error while an undecodable one is reported as Failure.
        /// </summary>
        void IAuthenticationService.LoginWithFacebook(string userId, string accessToken, Action<LoginData> onComplete)
        {
            // build the endpoint
            string endpointType = string.Format("{0}/player/init", EndpointUrl);

            // Assigned before the request is sent and kept if the request fails; on success it is
            // overwritten with the server's value.
            _userId = userId;

            // Build the request to send to the server
            ServiceRequestInit requestData = new ServiceRequestInit()
            {
                Identifier = userId,
                Platform = Lorrorio.Unity.BuildTools.BuildInfo.AppBuildTargetPlatform.ToString(),
                Application_id = Lorrorio.Unity.BuildTools.BuildInfo.ServiceDataValueAsString(Lorrorio.Unity.BuildTools.ServiceId.LorrorioGameGateway,
                            Lorrorio.Unity.BuildTools.ConfiguredItem.app,
                            "AppId"),
                Facebook_token = accessToken,
                SwrveUserId = _userId,
                Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
            };

            // Create the request
            CreateSecureRequest(endpointType, HttpMethod.POST, ThriftHeaders, requestData, (response) =>
                {
                    if (!response.Succeeded)
                    {
                        // Failure
                        onComplete(new LoginData { Result = AuthenticationServiceResult.Error });
                        return;
                    }

                    // Declared outside the try so that only decoding is guarded; the field updates
                    // and the success callback below run outside the catch.
                    ServiceResponseInit init = null;

                    try
                    {
                        // Get the type
                        init = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseInit>(response.ResponseData);
                    }
                    catch (DecodeFailedException)
                    {
                        // Failure
                        onComplete(new LoginData() { Result = AuthenticationServiceResult.Failure });
                        return;
                    }

                    _userId = init.Account.Identifier;
                    _accountId = init.Account.Account_id;

                    onComplete(
                        new LoginData()
                        {
                            Result = AuthenticationServiceResult.Success,
                            ServerAccount = init.Account,
                            ServerProfile = init.Profile,
                            ServerItemInventory = init.Inventory,
                            ServerTimeISO = init.DateISO
                        }
                    );
                });
        }

        /// <summary>
        /// Asks player/exists whether an account is tied to the token read from FB.AccessToken, not
        /// a parameter. A false result covers "no account" as well as any request or decoding
        /// failure, so callers cannot tell these apart.
        /// </summary>
        void IAuthenticationService.FacebookAccountExists(Action<bool> onComplete)
        {
            string endpointType = string.Format("{0}/player/exists", EndpointUrl);

            // create the body
            ServiceRequestExists requestExists = new ServiceRequestExists()
            {
                Facebook_token = FB.AccessToken
            };

            // Create the request
            SendSecureRequestWithTokenValidation(endpointType, HttpMethod.POST, AuthenticatedHeaders, requestExists,
                (response) =>
                {
                    if (response.Succeeded)
                    {
                        try
                        {
                            // Get the type
                            ServiceResponseExists requestResult = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseExists>(response.ResponseData);
                            // The decoded Exists flag is handed over unchanged.
                            onComplete(requestResult.Exists);
                        }
                        catch (DecodeFailedException)
                        {
                            // Failure
                            onComplete(false);
                        }
                    }
                    else
                    {
                        // Failure
                        onComplete(false);
                    }
                });
        }

        /// <summary>
        /// Passing true selects the player/migrate endpoint.
        /// </summary>
        void IAuthenticationService.MigrateToFacebook(Action<AuthenticationServiceResult> onComplete)
        {
            Migrate(true, onComplete);
        }

        void IAuthenticationService.RemigrateToFacebook(Action<AuthenticationServiceResult> onComplete)
        {
            // Passing false selects player/remigrate; otherwise the request matches
            // MigrateToFacebook.
            Migrate(false, onComplete);
        }

        void IAuthenticationService.ResetAccount(Action<AuthenticationServiceResult> onComplete)
        {
            // Release builds get Error at once and no request is sent, so the DELETE below can
            // only run in non-release builds.
            if (Lorrorio.Unity.BuildTools.BuildInfo.AppBuildIsRelease)
            {
                // We didn't do it right on the client side...
                onComplete(AuthenticationServiceResult.Error);
                return;
            }

            // build the endpoint
            string endpointType = string.Format("{0}/player/account", EndpointUrl);

            // Create the request
            SendSecureRequestWithTokenValidation(endpointType, HttpMethod.DELETE, AuthenticatedHeaders, null, (response) =>
            {
                if (!response.Succeeded)
                {
                    // Failure
                    onComplete(AuthenticationServiceResult.Error);
                    return;
                }

                // A successful DELETE is reported as Success without reading any response body.
                onComplete(AuthenticationServiceResult.Success);
            });
        }

        void IAuthenticationService.GetServerTime(Action<AuthenticationServiceResult, string> onComplete)
        {
            // build the endpoint
            string endpointType = string.Format("{0}/time", EndpointUrl);

            // Create the request
            if (DataManager.Instance.Account == null)
            {
                // With no account loaded, no request is sent and onComplete reports Error.
                onComplete(AuthenticationServiceResult.Error, null);
                return;
            }

            // The time endpoint returns the server time as an ISO string, which is passed on after
            // deserialization; null accompanies every Error.
            SendSecureRequestWithTokenValidation(endpointType, HttpMethod.GET, AuthenticatedHeaders, null, (response) =>
            {

                if (!response.Succeeded)
                {
                    // Failure
                    onComplete(AuthenticationServiceResult.Error, null);
                    return;
                }

                try
                {
                    // Get the type
                    var account = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseServerTimeISO>(response.ResponseData);
                    onComplete(AuthenticationServiceResult.Success, account.DateISO);
                }
                catch (DecodeFailedException)
                {
                    // Failure
                    onComplete(AuthenticationServiceResult.Error, null);
                }
            });
        }

        /// <summary>
        /// Shared by migrate and remigrate. It sends a PUT carrying the Facebook token and build
        /// platform, and maps the outcome to Success or Error only, ignoring any response body.
        /// </summary>
        private void Migrate(bool overwrite, Action<AuthenticationServiceResult> onComplete)
        {
            // build the endpoint
            string endpointType = string.Format(overwrite ? "{0}/player/migrate" : "{0}/player/remigrate", EndpointUrl);

            ServiceRequestMigrate migrationRequest = new ServiceRequestMigrate()
            {
                Facebook_token = FB.AccessToken,
                Platform = Lorrorio.Unity.BuildTools.BuildInfo.AppBuildTargetPlatform.ToString()
            };

            // Uses the authenticated send, unlike the init and identifier calls, which go through
            // CreateSecureRequest with ThriftHeaders because no login exists yet.
            SendSecureRequestWithTokenValidation(endpointType, HttpMethod.PUT, AuthenticatedHeaders, migrationRequest, (response) =>
                {
                    if (!response.Succeeded)
                    {
                        // Failure
                        onComplete(AuthenticationServiceResult.Error);
                        return;
                    }

                    onComplete(AuthenticationServiceResult.Success);
                });
        }

        /// <summary>
        /// Determines the players' 'random' identifier to be used in a guest playthrough
        /// </summary>
        /// <param name="onComplete"></param>
        private void GetIdentifier(Action<string> onComplete)
        {
            // Determine if we've got a stored identifier already - local, this the only time we allow such a thing.
            var id = SystemInfoConfig.ReadGeneratedId();
            // A stored identifier skips the network call and reaches onComplete synchronously,
            // before GetIdentifier returns.
            if (!string.IsNullOrEmpty(id))
            {
                onComplete(id);
                return;
            }

            // Not found = Fetch

            // build the endpoint
            string endpointType = string.Format("{0}/player/identifier", EndpointUrl);

            // The request carries only the hashed device identifier, the same hash later sent as
            // Device_identifier in player/init.
            var requestData = new ServiceRequestDetermineGuestIdentifier
            {
                Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
            };

            // Create the request
            CreateSecureRequest(endpointType, HttpMethod.POST, ThriftHeaders, requestData, (response) =>
                {
                    if (!response.Succeeded)
                    {
                        // Failed
                        onComplete(null);
                        return;
                    }

                    // The identifier is written before onComplete runs, so a later launch takes
                    // the stored path above even if the login then fails. An empty identifier
                    // written here would not count as stored, so the next call would fetch again.
                    try
                    {
                        // Get the type
                        ServiceResponseDetermineGuestIdentifier id_det = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseDetermineGuestIdentifier>(response.ResponseData);

                        // Save it locally for the next time.
                        SystemInfoConfig.WriteGeneratedId(id_det.Guest_identifier);

                        // Success
                        onComplete(id_det.Guest_identifier);
                    }
                    catch (DecodeFailedException)
                    {
                        // Failure
                        onComplete(null);
                    }
                });
        }

        /// <summary>
        /// Takes the users' cached 'random' identifier, 'salts' it and SHA-256 encodes it before sending it to the backend.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string HashIdentifier(string id)
        {
            // The salt is appended after the id, so the hashed text is the id followed by this
            // constant, encoded as UTF-8. A null id formats as empty, which leaves only the salt
            // to hash.
            const string STATIC_SALT_VALUE = "SABERSHA256SALT";
            // Add salt to id (it was generated in the first place so it doesn't really need to be 'secure' just a 1:1 playerabstract.
            var localHashSource = System.Text.Encoding.UTF8.GetBytes(string.Format("{0}{1}", id, STATIC_SALT_VALUE));

            // Now we push it through the disposable hash.
            var generator = new System.Security.Cryptography.SHA256Managed();

            // Hash it
            var localIdHasher = generator.ComputeHash(localHashSource);

            // ASCII-ify it.
            // Convert byte array to a string   
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // SHA-256 yields 32 bytes, each written as two lowercase hex digits, so the result is
            // always 64 characters. For example, byte 10 becomes "0a" and byte 255 becomes "ff".
            for (int i = 0; i < localIdHasher.Length; i++)
            {
                builder.Append(localIdHasher[i].ToString("x2"));
            }

            // Done.
            return builder.ToString();
        }
    }
}
