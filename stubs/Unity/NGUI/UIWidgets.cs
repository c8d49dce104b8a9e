// Stand-in for NGUI's UIPanel, UIWidget, UISprite, UILabel and UIInput: the values the game reads and writes; nothing is drawn.
using UnityEngine;

/// <summary>A draw layer; panels with a higher depth are drawn over lower ones.</summary>
public class UIPanel : MonoBehaviour
{
    public int depth;
}

/// <summary>A rectangle of the UI, in pixels.</summary>
public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text = "";
}

/// <summary>A text input box; value and text are the same string.</summary>
public class UIInput : MonoBehaviour
{
    public string value = "";

    public string text
    {
        set { this.value = value; }
    }
}
