/*
 * Asks the backend whether this build's version is still supported. CheckVersion sends a GET with
 * no body to a path built from the app version id and the lowercased build platform. It reports
 * Error for a failed request or an undecodable body, MandatoryUpdate when the response requires
 * it, and UpToDate otherwise.
 */
using System;
using UnityEngine;
using Thrift;
using Thrift.Transport;
using Thrift.Protocol;
using Lorrorio.Http;
using Lorrorio.Facebook;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.SabersEdge.Services
{
	public class VersionService :
		BackendServiceBase,
		IVersionService
	{
		public VersionService()
			: base()
		{
		}
		
		void IVersionService.CheckVersion(Action<VersionServiceResult> onComplete)
		{
			// The platform name is lowercased, so a platform named Android appears as "android" in
			// the path.
			string checkVersionEndpoint = string.Format("{0}/version/{1}/platform/{2}", EndpointUrl, BuildInfo.AppVersionId, BuildInfo.AppBuildTargetPlatform.ToString().ToLower());
			
			// The null request is typed as ServiceRequestBase so that the call resolves to that
			// overload.
			CreateRequest(checkVersionEndpoint, HttpMethod.GET, ThriftHeaders, (ServiceRequestBase)null, (response) => {
				if (!response.Succeeded)
				{
					onComplete(VersionServiceResult.Error);
					return;
				}
				
				VersionResponse versionResponse = null;
				
				try
				{
					versionResponse = GameSerializer.DecodeWithConfigurableFormat<VersionResponse>(response.ResponseData);
				}
				catch (DecodeFailedException)
				{
					onComplete(VersionServiceResult.Error);
					return;
				}
				
				if (versionResponse.Mandatory_update)
				{
					onComplete(VersionServiceResult.MandatoryUpdate);
				}
				else
				{
					onComplete(VersionServiceResult.UpToDate);
				}
			});
		}
	}
}
