using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the example's scene, booted by one frame, as the program starts.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Screen.width = 640;
        Screen.height = 960;
        Application.quitRequested = false;
        Scene.Load();
        Engine.Frame();
    }

    protected static GameManager Game
    {
        get { return GameManager.instance; }
    }

    protected static MainUIController UI
    {
        get { return GuiManager.instance.mainUIController; }
    }

    protected static void Click(string name)
    {
        Assert.True(Scene.Click(name), "no active " + name);
        Engine.Frame();
    }

    protected static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Engine.Frame();
    }

    protected static GameObject Find(string name)
    {
        return Scene.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<UILabel>().text;
    }

    protected static string Sprite(string name)
    {
        return Find(name).GetComponent<UISprite>().spriteName;
    }
}
