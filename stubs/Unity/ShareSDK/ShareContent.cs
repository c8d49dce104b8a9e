// Stand-in for ShareSDK (cn.sharesdk.unity3d): the content of one share; the setters keep their values.
namespace cn.sharesdk.unity3d
{
	public class ShareContent
	{
		public string text { get; private set; }
		public string title { get; private set; }
		public string imagePath { get; private set; }
		string titleUrl, site, siteUrl, url, comment;
		int shareType;

		public void SetText(string value) { text = value; }
		public void SetTitle(string value) { title = value; }
		public void SetTitleUrl(string value) { titleUrl = value; }
		public void SetSite(string value) { site = value; }
		public void SetSiteUrl(string value) { siteUrl = value; }
		public void SetUrl(string value) { url = value; }
		public void SetComment(string value) { comment = value; }
		public void SetShareType(int value) { shareType = value; }
		public void SetImagePath(string value) { imagePath = value; }
	}
}
