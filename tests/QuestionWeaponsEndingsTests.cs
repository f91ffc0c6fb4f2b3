/*
 * Drives the question screen, answer form, hammer, shooting, ending triggers, credits, game-over
 * and pizza scenes one frame at a time and checks what each one changes. Shared SceneTest helpers
 * build objects, advance frames and report the active scene, so many checks are frame counts from
 * Until compared against a range. The static ending_control.ending carries the chosen ending from
 * the kill, shot and trigger tests into the credits, so tests that read it first set it to a known
 * value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class QuestionWeaponsEndingsTests : SceneTest
{
    [Fact]
    public void Question_screen_stops_time_and_shows_the_field()
    {
        BlurOptimized blur = Blur();
        var question = Add<Question>();
        question.Red_over = Hidden("red");
        question.feld1 = Hidden("field");
        // One frame is enough for the question screen to freeze time, turn on the blur and show
        // both hidden objects.
        Engine.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(blur.enabled);
        Assert.True(question.Red_over.activeSelf && question.feld1.activeSelf);
        // GetInput is checked only by what it prints, which must contain the word passed in.
        Assert.Contains("ears", Output(() => Add<Ques_Script>().GetInput("ears")));
    }

    // The three fields and the button feed Game_Control; an untouched field stays empty.
    [Theory]
    [InlineData("eyes", "Teeth", "HAIR", "level_gun")]
    [InlineData("pizza", "pizza", "pizza", "pizza")]
    [InlineData("eyes", "teeth", null, "level_wrong")]
    public void Answers_choose_the_next_level(string first, string second, string third, string level)
    {
        var control = Add<Game_Control>();
        control.Text1(first);
        control.Text2(second);
        // A null third answer skips Text3, so Confirm sees an empty third field and the first two
        // correct answers alone still give level_wrong.
        if (third != null)
        {
            control.Text3(third);
        }
        control.Confirm();
        Assert.Equal(level, Active);
    }

    /// <summary>
    /// Builds a hammer whose hit box starts hidden, lets it start for one frame, then presses mouse
    /// button 0 and runs one more frame, leaving the swing open.
    /// </summary>
    private static Hit_script Swing()
    {
        var hit = Add<Hit_script>("hit box");
        hit.gameObject.SetActive(false);
        Add<Hammer_script>().Trigger = hit.gameObject;
        Engine.Frame();
        Input.Press(0);
        Engine.Frame();
        return hit;
    }

    [Fact]
    public void Hammer_opens_the_hit_box_for_a_tenth_of_a_second_once_a_second()
    {
        Hit_script hit = Swing();
        Assert.True(hit.gameObject.activeSelf);
        // The hit box closes on its own 4 to 6 frames after the swing opens it.
        Assert.InRange(Until(() => !hit.gameObject.activeSelf), 4, 6);
        // A press right after the box closes must not reopen it, because the cooldown is still
        // running.
        Input.Press(0);
        Engine.Frame();
        Assert.False(hit.gameObject.activeSelf);
        // These 47 frames, added to the ones already run since the first press, pass the cooldown,
        // so the next press opens the box again.
        Engine.Frame(47);
        Input.Press(0);
        Engine.Frame();
        Assert.True(hit.gameObject.activeSelf);
    }

    [Fact]
    public void Hit_box_ends_the_swing_on_an_NPC_only()
    {
        Hit_script hit = Swing();
        // A collider without the NPC tag leaves the hit box open.
        hit.gameObject.SendMessage("OnTriggerEnter", new GameObject("wall").AddComponent<Collider>());
        Assert.True(hit.gameObject.activeSelf);
        var npc = new GameObject("npc") { tag = "NPC" }.AddComponent<Collider>();
        Assert.Contains("Got em", Output(() => hit.gameObject.SendMessage("OnTriggerEnter", npc)));
        Assert.False(hit.gameObject.activeSelf);
    }

    /// <summary>
    /// Makes a shootable NPC tied to the given controller, with a hidden dead body for the test to
    /// check.
    /// </summary>
    private static If_Shot Npc(ending_control controller, int mode, float health)
    {
        var npc = Add<If_Shot>("npc");
        npc.Mode = mode;
        npc.Health = health;
        npc.Controller = controller.gameObject;
        npc.Ded = Hidden("dead body");
        return npc;
    }

    [Fact]
    public void Shooting_in_mode_0_ends_the_game_at_once()
    {
        // The ending is static and outlives each test, so it is reset before the check.
        ending_control.ending = 0;
        LockCursor();
        If_Shot npc = Npc(Add<ending_control>(), 0, 3f);
        npc.shot();
        Assert.Equal(1, ending_control.ending);
        Assert.True(CursorFree);
        Assert.Equal("credits", Active);
        Assert.False(npc.gameObject.activeSelf);
    }

    [Fact]
    public void Fifth_kill_ends_the_game()
    {
        ending_control.ending = 0;
        var controller = Add<ending_control>();
        If_Shot npc = Npc(controller, 1, 1f);
        // With health 1 the first shot leaves the NPC standing and its body hidden; the second
        // shot swaps in the body and hides the NPC.
        npc.shot();
        Assert.True(npc.gameObject.activeSelf);
        Assert.False(npc.Ded.activeSelf);
        npc.shot();
        Assert.True(npc.Ded.activeSelf);
        Assert.False(npc.gameObject.activeSelf);
        // Three NPCs with health 0 die on one shot each, bringing the kill count to four while the
        // scene stays on test.
        for (int i = 0; i < 3; i++)
        {
            Npc(controller, 1, 0f).shot();
        }
        Assert.Equal("test", Active);
        // The fifth kill picks ending 3 and loads the credits.
        Npc(controller, 1, 0f).shot();
        Assert.Equal(3, ending_control.ending);
        Assert.Equal("credits", Active);
    }

    [Fact]
    public void Walking_into_the_ending_trigger_ends_the_game()
    {
        ending_control.ending = 0;
        LockCursor();
        // Entering the trigger picks ending 2 rather than the 1 or 3 used by shooting.
        Enter(Add<ending_control>());
        Assert.Equal(2, ending_control.ending);
        Assert.True(CursorFree);
        Assert.Equal("credits", Active);
    }

    [Fact]
    public void End_of_game_frees_the_cursor_for_the_credits()
    {
        LockCursor();
        Enter(Add<END_GAME>());
        Assert.True(CursorFree);
        Assert.Equal("credits", Active);
    }

    /// <summary>
    /// Kept so a test can tell that the credits left the background texture unchanged.
    /// </summary>
    private static readonly Texture Plain = new Texture();

    /// <summary>
    /// Sets the ending, loads the credits scene and wires a credits component onto the music
    /// object, so the scroll moves the music's transform, which starts at height 5.
    /// </summary>
    private static (credits, RawImage, AudioSource) Credits(int ending)
    {
        ending_control.ending = ending;
        SceneManager.LoadScene("credits");
        var background = Add<RawImage>("background");
        background.texture = Plain;
        var music = Add<AudioSource>("credits");
        music.transform.position = new Vector3(2f, 5f, 0f);
        var roll = music.gameObject.AddComponent<credits>();
        roll.background = background.gameObject;
        roll.end2 = new Texture();
        roll.end3 = new Texture();
        roll.end4 = new Texture();
        roll.music = new AudioClip();
        Engine.Frame();
        return (roll, background, music);
    }

    [Fact]
    public void Credits_scroll_down_then_return_to_the_splash()
    {
        PlayerPrefs.SetInt("Score", 7);
        (credits roll, RawImage background, AudioSource music) = Credits(1);
        Assert.Same(roll.end2, background.texture);
        Assert.False(music.isPlaying);
        // Opening the credits resets the stored score, here from 7 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Engine.Frame(100);
        // After 100 frames the roll has moved from y 5 to y 3, two units down, while x stays at 2.
        Assert.Equal(3f, roll.transform.position.y, 2);
        Assert.Equal(2f, roll.transform.position.x);
        // The splash scene follows about 5300 frames after the credits open.
        Assert.InRange(Until(() => Active == "splash", 6000), 5290, 5310);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    [InlineData(3)]
    public void Credits_background_follows_the_ending(int ending)
    {
        (credits roll, RawImage background, AudioSource music) = Credits(ending);
        // Ending 2 shows end3 and ending 3 shows end4; ending 0 leaves the starting texture, and
        // ending 1 is checked in the scroll test as end2.
        Assert.Same(ending == 2 ? roll.end3 : ending == 3 ? roll.end4 : Plain, background.texture);
        // Only ending 3 plays the credits music clip.
        Assert.Equal(ending == 3, music.isPlaying && music.clip == roll.music);
    }

    [Fact]
    public void Escape_leaves_the_credits()
    {
        Credits(0);
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("splash", Active);
    }

    [Fact]
    public void Game_over_runs_its_phases_then_loads_the_menu()
    {
        var over = Add<Gameover_script>();
        var nameplate = Add<RawImage>("nameplate");
        var black = Add<RawImage>("black");
        var renderer = Add<Renderer>("teeth");
        renderer.materials = new[] { new Material() };
        var teeth = renderer.gameObject.AddComponent<AnimatedUVs>();
        over.nameplate = nameplate.gameObject;
        over.black = black.gameObject;
        over.Teeth = teeth.gameObject;
        over.END = Hidden("END");
        // After 150 frames the nameplate is fully white.
        Engine.Frame(150);
        Assert.Equal(Color.white, nameplate.color);
        // The teeth first speed their UV scroll to 50, by which time the black cover has gone
        // clear.
        Until(() => teeth.uvAnimationRate == new Vector2(0f, 50f));
        Assert.Equal(Color.clear, black.color);
        // About 100 frames later the scroll jumps to 200 while the nameplate is still shown.
        Assert.InRange(Until(() => teeth.uvAnimationRate == new Vector2(0f, 200f)), 99, 103);
        Assert.True(nameplate.gameObject.activeSelf);
        // About 100 frames after that the menu loads, the nameplate is hidden and END is shown.
        Assert.InRange(Until(() => Active == "menu"), 99, 103);
        Assert.False(nameplate.gameObject.activeSelf);
        Assert.True(over.END.activeSelf);
    }

    [Fact]
    public void Pizza_scene_fades_in_then_holds_before_the_menu()
    {
        var black = Add<RawImage>();
        black.gameObject.AddComponent<pizza_script>().black = black.gameObject;
        Engine.Frame();
        Assert.Equal(Color.black, black.color);
        // The cover starts black and is clear after 150 frames, then the scene holds for 345 to
        // 356 more frames before the menu.
        Engine.Frame(150);
        Assert.Equal(Color.clear, black.color);
        Assert.InRange(Until(() => Active == "menu"), 345, 356);
    }

    [Fact]
    public void Pizza_goal_shows_its_text_for_a_while_and_wins_on_entry()
    {
        var goal = Add<PIZZA_goal>();
        goal.Text = Hidden("text");
        Engine.Frame();
        Assert.True(goal.Text.activeSelf);
        // The goal's text shows on the first frame and hides itself after about 200 frames.
        Assert.InRange(Until(() => !goal.Text.activeSelf), 195, 205);
        Enter(goal);
        Assert.Equal("pizza_win", Active);
    }
}
