/*
 * Initialize must be called before reading NeedForceUpdate or the two response-backed version
 * strings, since they read the stored response. IsInitialized reports whether Initialize has been
 * called.
 */
using UnityEngine;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Data;

public class VersionModel
{
	VersionResponse _versionResponse;
	bool _initialized;
	
	public VersionModel ()
	{
	}
	
	public void Initialize( VersionResponse versionResponse )
	{
		_versionResponse = versionResponse;
		_initialized = true;
	}
	
	public bool IsInitialized {
		get {
			return _initialized;
		}
	}
	
	public bool NeedForceUpdate {
		get {
			return _versionResponse.Mandatory_update;
		}
	}
	
	public string LatestDataVersion {
		get {
			return _versionResponse.Latest_data_version;
		}
	}
	
	public string LatestClientVersion {
		get {
			return _versionResponse.Latest_client_version;
		}
	}
	
	public string LatestServerVersion {
		get {
			// This value is fixed in code and does not come from the response.
			return "1.0.0";
		}
	}
}
