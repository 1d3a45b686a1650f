using System;
using UnityEngine;
using Xunit;
using static Program;

// The stand-in's scene, time, input and PlayerPrefs are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part: every test starts from an empty scene, time 0, no input and no PlayerPrefs.
public abstract class SceneTest
{
    protected const float Step = 0.02f;

    protected SceneTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
    }

    // Runs frames for the given time, or until a level is asked for: the host would then load it.
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step) && Host.LevelAsked == null; i++) Host.Frame(Step);
    }

    protected static GameObject Rendered(string name, GameObject parent = null)
    {
        GameObject made = Make(name, parent);
        made.AddComponent<Renderer>();
        return made;
    }

    // A button at screen x to x + 100, y 100 to 150, with its textures and sounds set.
    protected static GameObject Button(string script, float x = 100)
    {
        GameObject button = Make(script);
        button.AddComponent<GUITexture>().pixelInset = new Rect(x, 100, 100, 50);
        button.AddComponent<AudioSource>();
        Component code = button.AddComponent(script);
        foreach (string field in new[] { "NormalButton", "PressedButton" })
            code.GetType().GetField(field).SetValue(code, new Texture { name = field });
        foreach (string field in new[] { "OverSound", "ClickSound" })
            code.GetType().GetField(field)?.SetValue(code, new AudioClip { name = field });
        return button;
    }

    protected static void Click(float x = 100)
    {
        Input.mousePosition = new Vector3(x + 10, 110, 0);
        Input.mouseDown = true;
        Host.Frame(Step);
    }

    // A tap on a touch screen, which also reports it as a mouse click at the same place.
    protected static void Tap(float x = 100)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x + 10, 110), phase = TouchPhase.Began } };
        Click(x);
    }

    protected static object Field(object target, string name)
    {
        return target.GetType().GetField(name).GetValue(target);
    }
}
