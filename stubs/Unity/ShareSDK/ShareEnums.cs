// Stand-in for ShareSDK (cn.sharesdk.unity3d): the content types, response states and platforms.
namespace cn.sharesdk.unity3d
{
	public enum ContentType
	{
		Auto,
		Text,
		Image,
		Webpage,
		Music,
		Video,
		File
	}

	public enum ResponseState
	{
		Begin,
		Success,
		Fail,
		Cancel
	}

	public enum PlatformType
	{
		SinaWeibo,
		QQ,
		QZone,
		WeChat,
		WeChatMoments,
		Facebook,
		Twitter
	}
}
