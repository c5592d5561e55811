using System;
using System.Linq;
using UnityEngine;

// The host: loads the scene on a 640x960 screen, runs a frame and prints what is visible, then
// takes one command a line ("click NAME", "key Escape") and runs a frame after each.
Screen.width = 640;
Screen.height = 960;
Scene.Load();
Step();
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click")
    {
        if (!Scene.Click(words[1]))
        {
            Console.WriteLine("no active object named " + words[1]);
        }
    }
    else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
    {
        Input.Press(key);
    }
    else if (words.Length > 0)
    {
        Console.WriteLine("commands: click NAME, key Escape");
    }
    Step();
}

static void Step()
{
    Engine.Frame();
    Console.WriteLine("--- " + GameManager.instance.currentStatus);
    foreach (GameObject go in Engine.objects.Where(item => item.activeInHierarchy))
    {
        UILabel label = go.GetComponent<UILabel>();
        TextMesh mesh = go.GetComponent<TextMesh>();
        UISprite sprite = go.GetComponent<UISprite>();
        if (label != null || mesh != null)
        {
            Console.WriteLine(go.name + ": " + (label != null ? label.text : mesh.text));
        }
        if (sprite != null)
        {
            Console.WriteLine(go.name + ": [" + sprite.spriteName + "]");
        }
        if (go.GetComponent<UIButtonMessage>() != null)
        {
            Console.WriteLine("[" + go.name + "]");
        }
    }
}
