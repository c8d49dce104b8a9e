/*
 * Loads the Data/MyText JSON resource once, using LitJson, into a string-to-string dictionary and
 * answers lookups from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class MyText {
    Dictionary<string, string>      mText = new Dictionary<string, string>();

    public MyText() {
        mText = new Dictionary<string, string>();
        var asset = Resources.Load("Data/MyText") as TextAsset;
        string s = asset.text;
        mText = JsonMapper.ToObject<Dictionary<string, string>>(new JsonReader(s));
    }

    /// <summary>
    /// Returns the stored text for the key, or null when the key is missing or nothing was loaded.
    /// </summary>
    public string GetText(String _key) {
        string content = null;
        if (mText == null || mText.Count <= 0) {
            return null;
        }
        if (mText.TryGetValue(_key, out content)) {
            return content;
        } else {
            return content;
        }
    }
}
