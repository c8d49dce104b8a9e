// Stand-in for ShareSDK (cn.sharesdk.unity3d): the content types, response states and platforms.
namespace cn.sharesdk.unity3d
{
	public enum ContentType
	{
		Image
	}

	public enum ResponseState
	{
	}

	public enum PlatformType
	{
	}
}
