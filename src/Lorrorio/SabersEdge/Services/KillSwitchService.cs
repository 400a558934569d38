using System;
using Lorrorio.Http;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.SabersEdge.Services
{
	/// <summary>
	/// Asks the kill switch (the LorrorioGameKillswitch root URL of the build settings) whether the
	/// game servers are open. 503, or a 2xx answer whose body reads "down", means Down
	/// (maintenance); any other 2xx answer means Up; no answer or another status means Error,
	/// which the callers treat as up. It goes straight to the URL, without the game server's
	/// connection popup or retry queue.
	/// </summary>
	public class KillSwitchService : IKillSwitchService
	{
		private const int ServiceUnavailable = 503;
		private const string DownBody = "down";

		private readonly IHttpFactory _httpFactory = new HttpFactory();

		void IKillSwitchService.RequestKillSwitch(Action<KillSwitchResult> onComplete)
		{
			string url = BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameKillswitch, ConfiguredItem.app);
			IHttpRequest request = _httpFactory.Create(url, HttpMethod.GET, null, null, NativeRequestOptions.ForceNative, BuildInfo.ClientUnityAppHttpRequestTimeoutInMilliseconds);
			request.Send(response => onComplete(ReadKillSwitch(response)));
		}

		private static KillSwitchResult ReadKillSwitch(IHttpRequest response)
		{
			if (response.StatusCode == ServiceUnavailable)
				return KillSwitchResult.Down;

			if (!response.Succeeded)
				return KillSwitchResult.Error;

			string body = response.ResponseText;
			return body != null && body.Trim().Equals(DownBody, StringComparison.OrdinalIgnoreCase)
				? KillSwitchResult.Down
				: KillSwitchResult.Up;
		}
	}
}
