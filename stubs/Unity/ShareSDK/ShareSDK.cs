// Stand-in for ShareSDK (cn.sharesdk.unity3d): no sharing service; ShowPlatformList prints what would be shared as `share: ...`.
using System.Collections;
using System.IO;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

		// Kept for the caller; never called, as no share ever begins or ends here.
		public EventHandler shareHandler;

		private int lastReqID;

		public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
		{
			lastReqID++;
			string image = content.imagePath ?? string.Empty;
			string exists = image.Length > 0 && File.Exists(image) ? "exists" : "missing";
			Engine.Output(string.Format("share: text \"{0}\", title \"{1}\", image {2} ({3})",
				content.text, content.title, image, exists));
			return lastReqID;
		}
	}
}
