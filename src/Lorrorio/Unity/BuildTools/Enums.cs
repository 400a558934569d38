/*
 * Enums for build settings: configuration, configured item and storage kinds, service and store
 * IDs, and target platforms. Members with explicit values keep them when reordered. TargetPlatform
 * and TargetPlatformSubtarget count from 0 in order, so None is 0 in both.
 */
namespace Lorrorio.Unity.BuildTools
{
	public enum BuildConfiguration
	{
		Debug = 0,
		Release = 1,
		Profile = 2
	}

	/// <summary>
	/// ToString and Enum.Parse use these lowercase names exactly, and Parse is case-sensitive
	/// unless told otherwise.
	/// </summary>
	public enum ConfiguredItem
	{
		app = 0,
		bundle = 1,
		configuration = 2,
		data = 3,
		media = 4,
		server = 5,
		asset = 6,
		none = 7
	}

	public enum ConfiguredItemStorageId
	{
		project = 0,
		resource = 1,
		streaming = 2,
		persistent = 3,
		remote = 4,
		cache = 5,
		anywhere = 6,
		onDemandResource = 7
	}

	public enum ServiceId
	{
		AmazonS3Pull = 0,
		LorrorioGameGateway = 1,
		LorrorioGameKillswitch = 2,
		SVN = 3
	}

	public enum StoreId
	{
		None = 0,
		Amazon = 1,
		GooglePlay = 2,
		iOS = 3,
		Samsung = 4,
		Steam = 5
	}

	public enum TargetPlatform
	{
		None,
		iOS,
		tvOS,
		WebPlayer,
		Windows,
		OSX,
		Linux,
		Android,
		Xbox360,
		XboxOne,
		PS3,
		PS4,
		WP8Player
	}

	public enum TargetPlatformSubtarget
	{
		None,
		Generic,
		DXT,
		PVRTC,
		ATC,
		ETC,
		ETC2,
		ASTC
	}
}
