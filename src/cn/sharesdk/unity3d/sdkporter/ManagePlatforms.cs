/*
 * Component with an empty Start, so adding it to a GameObject has no runtime effect.
 */
using UnityEngine;
namespace cn.sharesdk.unity3d.sdkporter
{
	public class ManagePlatforms : MonoBehaviour {
		
		void Start () {
			
		}
	}
}
