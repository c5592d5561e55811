// A small stand-in for the NGUI widgets the game's UI scripts use: labels and sprites hold their
// text and sprite name, tweens only record that they were reset and played, and a button message
// forwards a click to its target. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    public void MakePixelPerfect()
    {
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight;
}

public class UICamera : MonoBehaviour
{
    /// <summary>The object the last click went to.</summary>
    public static GameObject selectedObject;
}

public class UITweener : MonoBehaviour
{
    public int tweenGroup;
    public int resets;
    public int plays;

    public void ResetToBeginning()
    {
        resets++;
    }

    public void Play(bool forward = true)
    {
        plays++;
    }
}

public class TweenColor : UITweener { }

public class TweenScale : UITweener { }

public class TweenPosition : UITweener { }

/// <summary>On a click, sends functionName to the target's scripts.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        target.SendMessage(functionName);
    }
}
