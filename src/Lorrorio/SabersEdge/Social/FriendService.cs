/*
 * Fetches a user's friend list from EndpointUrl + "/friends/" + userId with a bodyless GET and
 * hands the decoded Friends collection to the caller's callback. The request uses ThriftHeaders
 * rather than the AuthenticatedHeaders used by the save and event services.
 */
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.SabersEdge.Social
{
    public class FriendService : BackendServiceBase, IFriendService
    {
        void IFriendService.GetFriends(string userId, Action<FriendServiceResult, IEnumerable<Friend>> onComplete)
        {
            var url = string.Format("{0}/friends/{1}", EndpointUrl, userId);
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, ThriftHeaders, null, response =>
            {
                if (!response.Succeeded)
                {
                    // A failed request passes null as the list, so callers must check the result
                    // before enumerating it.
                    onComplete(FriendServiceResult.Failure, null);
                    return;
                }

                var friends = GameSerializer.DecodeWithConfigurableFormat<FriendResponse>(response.ResponseData);
                onComplete(FriendServiceResult.Success, friends.Friends);
            });
        }
    }
}
