/*
 * Checks the splash fade, the menu intro sequence, the menu fade-in cover, menu start-up, both
 * kinds of menu button and the cutscene by advancing frames and reading colours, active flags,
 * audio state and the active scene. As in the other test file, the count Until returns is the
 * number of frames a change took, and it is compared against a range.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashAndMenuTests : SceneTest
{
    [Fact]
    public void Splash_fades_black_to_white_and_back_then_loads_the_menu()
    {
        var image = Add<RawImage>();
        image.gameObject.AddComponent<menu_fade2>().targets = image.gameObject;
        // The image is black after the first frame and white after 500 more frames.
        Engine.Frame();
        Assert.Equal(Color.black, image.color);
        Engine.Frame(500);
        Assert.Equal(Color.white, image.color);
        int frames = Until(() => Active == "menu");
        Assert.Equal(Color.black, image.color);
        // Adding back the 501 frames already run gives the whole splash length, from black through
        // white to black, as 670 to 685 frames.
        Assert.InRange(frames + 501, 670, 685);
    }

    [Fact]
    public void Menu_intro_runs_its_targets_in_order()
    {
        // Nine hidden targets: RawImages on 0, 1, 2, 3 and 6, a logo Image on 7 and ambience audio
        // on 5, with only 0 and 5 shown at the start.
        GameObject[] targets = Enumerable.Range(0, 9).Select(i => Hidden("target " + i)).ToArray();
        foreach (int i in new[] { 0, 1, 2, 3, 6 })
        {
            targets[i].AddComponent<RawImage>();
        }
        var logo = targets[7].AddComponent<Image>();
        var ambience = targets[5].AddComponent<AudioSource>();
        targets[0].SetActive(true);
        targets[5].SetActive(true);
        var intro = Add<menu_fade_script>();
        intro.targets = targets;
        Engine.Frame();
        // The first frame shows target 4 and mutes the ambience.
        Assert.True(targets[4].activeSelf);
        Assert.Equal(0f, ambience.volume);

        // Target 1 replaces 0, then 6 and 7 replace 1, the logo turns red 200 frames later, and
        // finally 8 appears with 2 and 3 while 6 and 7 are hidden.
        Until(() => targets[1].activeSelf);
        Assert.False(targets[0].activeSelf);
        Until(() => targets[6].activeSelf && targets[7].activeSelf);
        Assert.False(targets[1].activeSelf);
        Engine.Frame(200);
        Assert.Equal(Color.red, logo.color);
        Until(() => targets[8].activeSelf);
        Assert.True(targets[2].activeSelf && targets[3].activeSelf);
        Assert.False(targets[6].activeSelf || targets[7].activeSelf);
        // By the end the ambience has risen from 0 to somewhere between 0.05 and 0.5.
        Assert.InRange(ambience.volume, 0.05f, 0.5f);
    }

    [Fact]
    public void Fade_in_cover_goes_clear_and_hides_itself()
    {
        var cover = Add<RawImage>();
        cover.gameObject.AddComponent<menu_fade_in>();
        Engine.Frame();
        Assert.Equal(Color.white, cover.color);
        // The cover turns from white to clear over about 200 frames, then hides itself.
        int frames = Until(() => !cover.gameObject.activeSelf);
        Assert.InRange(frames, 195, 205);
        Assert.Equal(Color.clear, cover.color);
    }

    [Fact]
    public void Menu_start_restarts_time_and_frees_the_cursor()
    {
        // Time is frozen and the cursor locked beforehand, so the first frame must undo both and
        // set the 60 target frame rate.
        Time.timeScale = 0f;
        LockCursor();
        Add<Menu_Run>();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.True(CursorFree);
    }

    [Theory]
    [InlineData(0f, "scene", false)]
    [InlineData(2f, "test", true)]
    [InlineData(1f, "test", false)]
    public void Menu_sprite_button_hovers_and_clicks(float value, string scene, bool quits)
    {
        var sprite = Add<SpriteRenderer>();
        var button = sprite.gameObject.AddComponent<Menu_selection>();
        button.value = value;
        button.over_snd = Add<AudioSource>().gameObject;
        button.back_snd = Add<AudioSource>().gameObject;
        button.hit_snd = Add<AudioSource>().gameObject;
        // Hover turns the sprite red and plays the over sound; leaving turns it white again.
        sprite.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(Color.red, sprite.color);
        Assert.True(button.over_snd.GetComponent<AudioSource>().isPlaying);
        sprite.gameObject.SendMessage("OnMouseExit");
        Assert.Equal(Color.white, sprite.color);

        // A click always plays the hit sound; value 0 loads scene, value 2 quits, value 1 stays on
        // test, and only value 0 leaves time scale at 0.
        Assert.Equal(quits, Quits(() => sprite.gameObject.SendMessage("OnMouseDown")));
        Assert.True(button.hit_snd.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(scene, Active);
        Assert.Equal(value == 0f ? 0f : 1f, Time.timeScale);
    }

    [Theory]
    [InlineData(0f, "scene", false)]
    [InlineData(2f, "test", true)]
    [InlineData(1f, "test", false)]
    public void Menu_ui_button_clicks_then_starts_or_quits(float selection, string scene, bool quits)
    {
        var controls = Add<menu_controls>();
        controls.selection = selection;
        var click = Add<AudioSource>();
        controls.click_snd = click.gameObject;
        // buchaDicks plays the click and uses selection the same way as the sprite button: 0 loads
        // scene, 2 quits, 1 stays on test.
        Assert.Equal(quits, Quits(controls.buchaDicks));
        Assert.True(click.isPlaying);
        Assert.Equal(scene, Active);
    }

    [Fact]
    public void Cutscene_shows_seven_screens_then_loads_the_level()
    {
        var overlay = Add<RawImage>("overlay");
        var sound = overlay.gameObject.AddComponent<AudioSource>();
        var cutScene = Add<Cut_Scene>();
        cutScene.Over = overlay.gameObject;
        cutScene.Screens = Enumerable.Range(0, 7).Select(i => Hidden("screen " + i)).ToArray();
        cutScene.Load_Text = Hidden("load text");

        // The first screen appears 185 to 192 frames in, with the overlay's sound already playing.
        Assert.InRange(Until(() => cutScene.Screens[0].activeSelf), 185, 192);
        Assert.True(sound.isPlaying);
        for (int i = 1; i < 7; i++)
        {
            int frames = Until(() => cutScene.Screens[i].activeSelf);
            Assert.False(cutScene.Screens[i - 1].activeSelf);
            // The first fade comes without a hold; every later screen waits for a hold and a fade.
            Assert.InRange(frames, i == 1 ? 55 : 228, i == 1 ? 60 : 236);
            Assert.Equal(Color.white, overlay.color);
        }
        // The load text stays hidden through all seven screens and is shown once the level loads.
        Assert.False(cutScene.Load_Text.activeSelf);
        Until(() => Active == "level");
        Assert.True(cutScene.Load_Text.activeSelf);
    }
}
