/*
 * Opens the ShareSDK platform list with an image share whose text includes the current score,
 * worded differently for each game mode.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

public class ShareManager : MonoBehaviour
{
	private ShareSDK ssdk;
	// Use this for initialization
	void Start ()
	{
		// Needs a ShareSDK component on the same object, and wires the result handler before any
		// share can run.
		ssdk = this.gameObject.GetComponent<ShareSDK>();
		ssdk.shareHandler = OnShareResultHandler;
	}

	//点击“一键分享”
	public void Capture()
	{
        ShareContent content = new ShareContent();
        
		string shareText = string.Empty;
        if(JetManager.instance.gameMode == GameMode.Racing)
        {
			shareText = string.Format("速度飙到{0}km/h，才叫老司机！",JetManager.instance.score);
        }
        else
        {
			shareText = string.Format("同时操控{0}辆车，才叫老司机！",JetManager.instance.score);
        }
        content.SetText(shareText);
        content.SetTitle("我是老司机");
		content.SetTitleUrl(JetManager.url);
		content.SetSite("Allavan");
		content.SetSiteUrl(JetManager.url);
		content.SetUrl(JetManager.url);
		content.SetComment("分享comment");
		content.SetShareType((int)ContentType.Image);
		// The image is read from Shot4Share.png in persistent data, so that file must be written
		// before Capture runs.
		content.SetImagePath (Application.persistentDataPath + "/Shot4Share.png");
		ssdk.ShowPlatformList(null, content, 100, 100);
	}
	

	
	//分享结果回调
	void OnShareResultHandler (int reqID, ResponseState state, PlatformType type, System.Collections.Hashtable result)
	{
	}
}
