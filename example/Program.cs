// The start: does the host's part for the game's opening, splash, menu, cutscene and the question
// screen, as the scripts chain the scenes, and answers the question with the command line's words.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Program
{
    public static void Main(string[] args)
    {
        // Loading comes first: each new GameObject joins whatever scene is active, and LoadScene
        // starts an empty object list, so objects made before it would be lost.
        SceneManager.LoadScene("splash");
        PrintScene();
        GameObject splash = new GameObject("splash");
        splash.AddComponent<RawImage>();
        splash.AddComponent<menu_fade2>().targets = splash;
        // Plays frames until the active scene's name changes, that is, until some script loads
        // another scene, or until the frame cap is reached.
        PlayUntilLoaded();

        // After a scene change the active scene holds no objects, so the menu is built afresh in
        // it.
        new GameObject("menu").AddComponent<Menu_Run>();
        GameObject start = new GameObject("Start");
        start.AddComponent<SpriteRenderer>();
        Menu_selection selection = start.AddComponent<Menu_selection>();
        selection.over_snd = Sound("over");
        selection.back_snd = Sound("back");
        selection.hit_snd = Sound("hit");
        // One frame runs Awake and Start on the new behaviours before the pointer messages, which
        // SendMessage delivers at once without waiting for a frame.
        Engine.Frame();
        // Hover then click, as a pointer would; PrintScene then shows whether the click changed
        // the scene.
        start.SendMessage("OnMouseEnter");
        start.SendMessage("OnMouseDown");
        PrintScene();

        new GameObject("scene").AddComponent<Menu_Run>();
        GameObject over = new GameObject("overlay");
        over.AddComponent<RawImage>();
        over.AddComponent<AudioSource>();
        Cut_Scene cutScene = new GameObject("cutscene").AddComponent<Cut_Scene>();
        cutScene.Over = over;
        cutScene.Screens = new GameObject[7];
        for (int i = 0; i < cutScene.Screens.Length; i++)
        {
            cutScene.Screens[i] = Hidden("screen " + i);
        }
        cutScene.Load_Text = Hidden("load text");
        PlayUntilLoaded();

        // An enabled Camera on an object tagged MainCamera is what Camera.main finds; the blur
        // starts switched off.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<BlurOptimized>().enabled = false;
        Question question = new GameObject("question").AddComponent<Question>();
        question.Red_over = Hidden("red overlay");
        question.feld1 = Hidden("input field");
        question.feld1.AddComponent<InputField>();
        Game_Control control = new GameObject("game control").AddComponent<Game_Control>();
        // One frame lets Awake and Start run on the question objects before any text is sent.
        Engine.Frame();
        // Each field's end of editing sends its text; a field left empty sends nothing.
        Action<string>[] fields = { control.Text1, control.Text2, control.Text3 };
        // With two words, Text1 and Text2 receive them and Text3 receives nothing; words past the
        // third are ignored.
        for (int i = 0; i < Math.Min(args.Length, fields.Length); i++)
        {
            fields[i](args[i]);
        }
        // Confirm comes after the texts, so it sees whatever was sent.
        control.Confirm();
        PrintScene();
    }

    private static void PrintScene()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
    }

    private static void PlayUntilLoaded()
    {
        string from = SceneManager.GetActiveScene().name;
        // The cap of 100000 frames, 2000 seconds of game time at timeScale 1, ends the loop even
        // if no scene is ever loaded.
        for (int frame = 0; frame < 100000 && SceneManager.GetActiveScene().name == from; frame++)
        {
            Engine.Frame();
        }
        PrintScene();
    }

    private static GameObject Sound(string name)
    {
        GameObject sound = new GameObject(name);
        sound.AddComponent<AudioSource>();
        return sound;
    }

    private static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        // An inactive object's behaviours get no Awake, Start or Update from Engine.Frame until
        // something activates it.
        hidden.SetActive(false);
        return hidden;
    }
}
