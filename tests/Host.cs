using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

// Engine state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh scene with time running, and builds its objects as a scene file
/// would hold them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("test");
        Time.timeScale = 1f;
    }

    protected static string Active => SceneManager.GetActiveScene().name;

    protected static GameObject[] Roots => SceneManager.GetActiveScene().GetRootGameObjects();

    protected static T Add<T>(string name = null) where T : Component, new()
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    /// <summary>The main camera, its blur switched off.</summary>
    protected static BlurOptimized Blur()
    {
        var camera = Add<Camera>("camera");
        camera.gameObject.tag = "MainCamera";
        var blur = camera.gameObject.AddComponent<BlurOptimized>();
        blur.enabled = false;
        return blur;
    }

    protected static void LockCursor()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    protected static bool CursorFree => Cursor.lockState == CursorLockMode.None && Cursor.visible;

    protected static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>The player's collider enters the trigger, as physics would send it.</summary>
    protected static void Enter(Component trigger)
    {
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("player").AddComponent<Collider>());
    }

    protected static bool Gone(Component component)
    {
        return !Roots.Contains(component.gameObject);
    }

    /// <summary>What the action logs, errors included.</summary>
    protected static string Output(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        var log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return log.ToString();
    }

    /// <summary>Whether the action quits the application.</summary>
    protected static bool Quits(Action action)
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        try
        {
            action();
        }
        finally
        {
            Application.quitting -= onQuit;
        }
        return quit;
    }

    /// <summary>Sets a private serialized field as a scene file would.</summary>
    protected static void Fill(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>Plays frames until done holds, and returns how many it took.</summary>
    protected static int Until(Func<bool> done, int limit = 20000)
    {
        for (int frames = 0; frames < limit; frames++)
        {
            if (done())
            {
                return frames;
            }
            Engine.Frame();
        }
        throw new Xunit.Sdk.XunitException("not reached in " + limit + " frames");
    }
}
