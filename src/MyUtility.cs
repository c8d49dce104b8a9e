/*
 * Static helpers and shared settings: endpoint strings, the camera's starting pose, label
 * localization and unique id generation.
 */
using System;
using UnityEngine;

public class MyUtility {
    public static string mainUrl = "http://203.0.113.10/";
    public static string queryUrl = "http://203.0.113.10/QueryChunkData/";
    public static Vector3 camInitPosition = new Vector3(50f, 15f, 15f);
    public static Vector3 camInitRotation = new Vector3(10f, 0f, 0f);

    /// <summary>
    /// Each label's current text is used as a key into myText and is replaced only when a non-empty
    /// translation exists.
    /// </summary>
    public static void SetLabelLocalization(Transform _parent) {
        var uiLabels = _parent.GetComponentsInChildren<UILabel>();
        for(int i = 0;i < uiLabels.Length;i++) {
            if (string.IsNullOrEmpty(UIManager.GetInstance().myText.GetText((uiLabels[i]).text))) {
                continue;
            } else {
                uiLabels[i].text = UIManager.GetInstance().myText.GetText((uiLabels[i]).text);
            }
        }
    }
    //生成UniqueId
    public static string GenerateUniqueId() {
        // The N format gives 32 hex digits with no hyphens.
        return System.Guid.NewGuid().ToString("N");
    }
}
