/*
 * Each test builds the objects a level script points at, sends the trigger or pointer message that
 * physics or UI would send, plays frames, and checks what became active, what sounds, and how long
 * it took. While timeScale is 1, each frame is 0.02 seconds of game time, so a frame count in an
 * assertion is that many fiftieths of a second; 500 frames are ten seconds. TUT_trig1.Whistle_var
 * and Time.timeScale are static and outlive a test. Tests that depend on Whistle_var set it first,
 * and the base class constructor sets the time scale back to 1 before each test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// AudioSource's volume starts at 1, which the fade tests take as the starting level.
    /// </summary>
    private static AudioSource Ambience(bool on)
    {
        var source = Add<AudioSource>("ambience");
        source.gameObject.SetActive(on);
        return source;
    }

    [Fact]
    public void Ambience_start_switches_it_on_once()
    {
        var trigger = Add<Begin_amb>();
        trigger.AMB_var = Hidden("ambience");
        // One entry switches the ambience on and removes the trigger from the scene, so it cannot
        // fire again.
        Enter(trigger);
        Assert.True(trigger.AMB_var.activeSelf);
        Assert.True(Gone(trigger));
    }

    [Fact]
    public void Sudden_switch_swaps_the_ambiences()
    {
        var trigger = Add<Cross_fade_sudden>();
        trigger.AMB_1b_var = new GameObject("old");
        trigger.AMB_2b_var = Hidden("new");
        Enter(trigger);
        Assert.False(trigger.AMB_1b_var.activeSelf);
        Assert.True(trigger.AMB_2b_var.activeSelf);
        Assert.True(Gone(trigger));
    }

    // Also enters a second time during the fade.
    [Fact]
    public void Crossfade_raises_the_new_ambience_and_drops_the_old()
    {
        AudioSource old = Ambience(true), next = Ambience(false);
        var trigger = Add<Cross_fade_amb>();
        trigger.AMB_1_var = old.gameObject;
        trigger.AMB_2_var = next.gameObject;
        // The new ambience is switched on at the moment of entry, before any frame is played.
        Enter(trigger);
        Assert.True(next.gameObject.activeSelf);
        // 500 frames are ten seconds, and both volumes near 0.5 show the fade is halfway, so a
        // whole fade lasts about twenty seconds.
        Engine.Frame(500);
        Assert.InRange(next.volume, 0.45f, 0.55f);
        Assert.InRange(old.volume, 0.45f, 0.55f);
        // A second entry during the fade leaves the new volume near 0.5 on the next frame, so the
        // fade does not restart from zero.
        Enter(trigger);
        Engine.Frame();
        Assert.InRange(next.volume, 0.45f, 0.55f);
        // About 500 more frames end it, roughly 1000 in all from the first entry, so the second
        // entry added no time; the old source ends inactive at 0 and the new one at 1.
        Assert.InRange(Until(() => Gone(trigger)), 495, 510);
        Assert.False(old.gameObject.activeSelf);
        Assert.Equal(1f, next.volume, 2);
        Assert.Equal(0f, old.volume, 2);
    }

    [Fact]
    public void Fade_half_lowers_the_ambience_to_amount()
    {
        AudioSource ambience = Ambience(true);
        var trigger = Add<Fade_Half>();
        trigger.AMB_var = ambience.gameObject;
        trigger.amount = 0.3f;
        Enter(trigger);
        // 250 frames are five seconds, and a volume near 0.65 lies halfway from 1 down to 0.3, so
        // the lowering takes about ten seconds before the trigger leaves the scene.
        Engine.Frame(250);
        Assert.InRange(ambience.volume, 0.6f, 0.7f);
        Assert.InRange(Until(() => Gone(trigger)), 245, 260);
        Assert.Equal(0.3f, ambience.volume, 3);
    }

    [Fact]
    public void Show_once_shows_its_target_and_switches_off()
    {
        var trigger = Add<Act_on_trig>();
        trigger.v_tar = Hidden("target");
        Enter(trigger);
        Assert.True(trigger.v_tar.activeSelf);
        // This trigger deactivates its own object rather than leaving the scene.
        Assert.False(trigger.gameObject.activeSelf);
    }

    [Fact]
    public void Tutorial_trigger_shows_its_text_for_a_while()
    {
        // Whistle_var is static and outlives each test, so it is reset to 0 before the trigger
        // raises it to 1.
        TUT_trig1.Whistle_var = 0;
        var trigger = Add<TUT_trig1>();
        var collider = trigger.gameObject.AddComponent<Collider>();
        trigger.Dicks = Hidden("text");
        Enter(trigger);
        Assert.True(trigger.Dicks.activeSelf);
        Assert.Equal(1, TUT_trig1.Whistle_var);
        // The trigger's own collider is switched off at once, while its object stays active until
        // the text goes.
        Assert.False(collider.enabled);
        // 568 to 576 frames are about 11.4 to 11.5 seconds before the text hides and the trigger's
        // object deactivates.
        Assert.InRange(Until(() => !trigger.gameObject.activeSelf), 568, 576);
        Assert.False(trigger.Dicks.activeSelf);
    }

    [Fact]
    public void Whistle_stage_goes_up_by_one()
    {
        // Starting from 3 shows an increase of one rather than a fixed value being set.
        TUT_trig1.Whistle_var = 3;
        var trigger = Add<increase_whistle_var>();
        Enter(trigger);
        Assert.Equal(4, TUT_trig1.Whistle_var);
        Assert.True(Gone(trigger));
    }

    /// <summary>
    /// Distinct clip objects, so Assert.Contains can tell which array a chosen clip came from.
    /// </summary>
    private static readonly AudioClip[] Barks = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();

    private static readonly AudioClip[] Whistles = Enumerable.Range(0, 4).Select(i => new AudioClip()).ToArray();

    /// <summary>A whistle and nine dogs, as the level holds them.</summary>
    private static (AudioSource whistle, AudioSource[] dogs) Whistle(int stage)
    {
        TUT_trig1.Whistle_var = stage;
        var whistle = Add<AudioSource>("whistle");
        var script = whistle.gameObject.AddComponent<Whistle>();
        // Whistle_snd and bark_snd are private, so they are filled by reflection, as a scene file
        // would set them.
        Fill(script, "Whistle_snd", Whistles);
        AudioSource[] dogs = Enumerable.Range(0, 9).Select(i => Add<AudioSource>("dog " + i)).ToArray();
        foreach (AudioSource dog in dogs)
        {
            Fill(dog.gameObject.AddComponent<Dog_bark_random>(), "bark_snd", Barks);
        }
        script.Dog_bark = dogs.Select(d => d.gameObject).ToArray();
        // One frame runs Awake and Start first. The Jump press is then seen only by the next
        // frame, because pressed keys are cleared at the end of each frame.
        Engine.Frame();
        Input.Press("Jump");
        Engine.Frame();
        return (whistle, dogs);
    }

    [Fact]
    public void Whistle_makes_the_stage_dog_bark_two_to_three_seconds_later()
    {
        (AudioSource whistle, AudioSource[] dogs) = Whistle(2);
        Assert.True(whistle.isPlaying);
        Assert.Contains(whistle.clip, Whistles);
        Assert.Contains(dogs[1].clip, Barks);
        // 98 to 152 frames span about two to three seconds. Stage 2 calls the second dog, dogs[1],
        // and no other dog is given a clip.
        Assert.InRange(Until(() => dogs[1].isPlaying), 98, 152);
        Assert.DoesNotContain(dogs, d => d != dogs[1] && d.clip != null);
    }

    [Fact]
    public void Whistle_waits_eight_seconds_between_calls()
    {
        (AudioSource whistle, AudioSource[] dogs) = Whistle(1);
        // Stage 1 has already called dogs[0]; raising the stage to 3 sends the next accepted call
        // to dogs[2].
        TUT_trig1.Whistle_var = 3;
        // This press comes 391 frames, about 7.8 seconds, after the first call and is ignored.
        Engine.Frame(390);
        Input.Press("Jump");
        Engine.Frame();
        Assert.Null(dogs[2].clip);
        // Ten frames on, about 402 frames or 8.0 seconds after the first call, a press is accepted
        // and dogs[2] gets a clip.
        Engine.Frame(10);
        Input.Press("Jump");
        Engine.Frame();
        Assert.NotNull(dogs[2].clip);
    }

    [Fact]
    public void Ninth_whistle_barks_after_six_seconds_and_ends_the_stages()
    {
        (AudioSource whistle, AudioSource[] dogs) = Whistle(9);
        // Stage 9 calls the ninth dog, dogs[8], and moves the stage to 10; that bark comes about
        // six seconds later, after 298 to 302 frames.
        Assert.Equal(10, TUT_trig1.Whistle_var);
        Assert.InRange(Until(() => dogs[8].isPlaying), 298, 302);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(10, true)]
    public void No_bark_before_the_first_stage_or_after_the_last(int stage, bool whistles)
    {
        (AudioSource whistle, AudioSource[] dogs) = Whistle(stage);
        // At stage 0 the whistle stays silent, and at stage 10 it still sounds, but in both cases
        // no dog gets a clip.
        Assert.Equal(whistles, whistle.isPlaying);
        Assert.All(dogs, d => Assert.Null(d.clip));
    }

    private static Dog_trigger DogRun()
    {
        // The dog carries the Animation and AudioSource the trigger plays; v_tar2 holds the AI
        // whose walkSpeed is set, and v_tar3 starts hidden.
        var dog = Add<Animation>("dog");
        dog.gameObject.AddComponent<AudioSource>();
        var trigger = Add<Dog_trigger>();
        trigger.v_tar = dog.gameObject;
        trigger.v_tar2 = Add<AI>().gameObject;
        trigger.v_tar3 = Hidden("after");
        Enter(trigger);
        return trigger;
    }

    [Fact]
    public void Dog_runs_away_then_the_scene_moves_on()
    {
        Dog_trigger trigger = DogRun();
        Assert.True(trigger.v_tar.GetComponent<Animation>().IsPlaying("run_away"));
        Assert.True(trigger.v_tar.GetComponent<AudioSource>().isPlaying);
        // Entering again after 200 frames (4 seconds) does not restart the run: the dog still goes
        // about 350 frames, 7 seconds, after the first entry.
        Engine.Frame(200);
        Enter(trigger);
        Assert.InRange(Until(() => !trigger.v_tar.activeSelf), 145, 155);
        Assert.Equal(2f, trigger.v_tar2.GetComponent<AI>().walkSpeed);
        Assert.True(trigger.v_tar2.activeSelf);
        // About five seconds later the trigger's object deactivates, the AI object is hidden and
        // v_tar3 is shown.
        Assert.InRange(Until(() => !trigger.gameObject.activeSelf), 245, 255);
        Assert.False(trigger.v_tar2.activeSelf);
        Assert.True(trigger.v_tar3.activeSelf);
    }

    [Fact]
    public void Safe_trigger_ends_a_started_dog_run_on_the_next_frame()
    {
        Dog_trigger trigger = DogRun();
        var safe = Add<Dog_safe_trigger>();
        safe.v_tar = trigger.gameObject;
        // One frame passes before the safe trigger is entered and one after it, and that is enough
        // for the run to end: the dog is hidden, v_tar3 is shown and the trigger is off.
        Engine.Frame();
        Enter(safe);
        Engine.Frame();
        Assert.False(trigger.v_tar.activeSelf);
        Assert.True(trigger.v_tar3.activeSelf);
        Assert.False(trigger.gameObject.activeSelf);
    }

    [Fact]
    public void Tunnel_forces_prone_and_leaving_undoes_it()
    {
        var walker = Add<FPSRigidBodyWalker>();
        var enter = Add<Enter_tunnel_script>();
        enter.v_tar = walker.gameObject;
        enter.wall = Hidden("wall");
        enter.kill = new GameObject("kill");
        Enter(enter);
        Assert.True(walker.prone);
        Assert.False(walker.allowCrouch);
        Assert.True(enter.wall.activeSelf);
        Assert.False(enter.kill.activeSelf);
        Assert.True(Gone(enter));

        var exit = Add<Exit_tunnel_trig>();
        exit.v_tar = walker.gameObject;
        exit.wall = Hidden("exit wall");
        Enter(exit);
        Assert.False(walker.prone);
        Assert.True(walker.allowCrouch);
        Assert.True(exit.wall.activeSelf);
        Assert.True(Gone(exit));
    }

    /// <summary>
    /// The pause objects start hidden and the flashlights active, and one frame runs Awake and
    /// Start.
    /// </summary>
    private static My_FPS Player()
    {
        var player = Add<My_FPS>();
        player.gameObject.AddComponent<AudioSource>();
        player.Flashlight_obj = new GameObject("flashlight");
        player.Flashlight2_obj = Add<Animation>("flashlight 2").gameObject;
        player.Light_snd1 = Add<AudioSource>("on").gameObject;
        player.Light_snd2 = Add<AudioSource>("off").gameObject;
        player.Pause_Menu = Hidden("pause");
        player.Pause_text1 = Hidden("text 1");
        player.Pause_text2 = Hidden("text 2");
        player.Red_over = Hidden("red");
        Engine.Frame();
        return player;
    }

    [Fact]
    public void F_switches_the_flashlights_off_and_on()
    {
        My_FPS player = Player();
        // The flashlights start on, so the first press turns both off with the off sound and the
        // second turns them back on; the off source's isPlaying stays set, so only the on sound is
        // checked afterwards.
        Input.Press(KeyCode.F);
        Engine.Frame();
        Assert.False(player.Flashlight_obj.activeSelf || player.Flashlight2_obj.activeSelf);
        Assert.True(player.Light_snd2.GetComponent<AudioSource>().isPlaying);
        Assert.False(player.Light_snd1.GetComponent<AudioSource>().isPlaying);
        Input.Press(KeyCode.F);
        Engine.Frame();
        Assert.True(player.Flashlight_obj.activeSelf && player.Flashlight2_obj.activeSelf);
        Assert.True(player.Light_snd1.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Escape_pauses_behind_the_blur()
    {
        BlurOptimized blur = Blur();
        My_FPS player = Player();
        // Pausing enables the camera's blur, shows the menu, both texts and the red overlay, and
        // sets timeScale to 0.
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(blur.enabled);
        Assert.True(player.Pause_Menu.activeSelf && player.Pause_text1.activeSelf && player.Pause_text2.activeSelf);
        Assert.True(player.Red_over.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Light_glitch_plays_a_flicker_and_its_sound()
    {
        My_FPS player = Player();
        // The clips are named because the flicker is checked by asking whether the chosen clip's
        // name is playing.
        player.Flick_ani = Enumerable.Range(0, 4).Select(i => new AnimationClip { name = "flicker " + i }).ToArray();
        player.Flick_snd = Whistles;
        var trigger = Add<Light_Glitch_trigger>();
        trigger.Player_obj = player.gameObject;
        Enter(trigger);
        var flicker = player.Flashlight2_obj.GetComponent<Animation>();
        Assert.Contains(flicker.clip, player.Flick_ani);
        Assert.True(flicker.IsPlaying(flicker.clip.name));
        Assert.Contains(player.GetComponent<AudioSource>().clip, Whistles);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.True(Gone(trigger));
    }

    [Fact]
    public void Pause_button_turns_red_under_the_pointer()
    {
        var image = Add<Image>();
        image.gameObject.AddComponent<Pause_select>();
        // SendMessage stands in for the pointer events: the colour turns red on enter and back to
        // white on exit.
        image.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(Color.red, image.color);
        image.gameObject.SendMessage("OnMouseExit");
        Assert.Equal(Color.white, image.color);
    }

    [Fact]
    public void Radio_plays_after_a_long_stay_then_switches_off()
    {
        AudioSource music = Ambience(true);
        // Starting at 0.5 rather than the default 1 lets the last check tell a return to 0.5 from
        // a return to 1.
        music.volume = 0.5f;
        var radio = Add<radio_script>();
        radio.snd1 = music.gameObject;
        radio.snd2 = Hidden("radio sound");
        int stays = 0;
        // One OnTriggerStay is sent per frame, as physics sends it while the player stays; the
        // 9000 cap stops the loop if the radio never starts.
        for (; stays < 9000 && !radio.snd2.activeSelf; stays++)
        {
            radio.gameObject.SendMessage("OnTriggerStay");
            Engine.Frame();
        }
        // About 8000 stays, 160 seconds, pass before the radio sound shows and the music drops to
        // 0.2; then some 2600 more frames, 52 seconds, pass before the radio switches off.
        Assert.InRange(stays, 7990, 8010);
        Assert.Equal(0.2f, music.volume);
        Assert.InRange(Until(() => !radio.gameObject.activeSelf), 2590, 2610);
        Assert.Equal(0.5f, music.volume);
        Assert.False(radio.snd2.activeSelf);
    }

    [Fact]
    public void Candle_flicker_gets_a_random_speed()
    {
        var animation = Add<Animation>();
        animation.AddClip(new AnimationClip(), "light_candle_flicker");
        animation.gameObject.AddComponent<Random_anim_speed>();
        Engine.Frame();
        // The speed lands between 0.5 and 1.
        Assert.InRange(animation["light_candle_flicker"].speed, 0.5f, 1f);
    }

    // Also hides the renderer for a while.
    [Fact]
    public void Scrolling_uvs_follow_rate_times_time_even_while_hidden()
    {
        var renderer = Add<Renderer>();
        renderer.materials = new[] { new Material(), new Material() };
        var uvs = renderer.gameObject.AddComponent<AnimatedUVs>();
        // Only material 1 scrolls; material 0 keeps a zero offset.
        uvs.materialIndex = 1;
        uvs.uvAnimationRate = new Vector2(1f, 0.5f);
        // After 50 frames, one second, the offset is the rate times the time: (1, 0.5).
        Engine.Frame(50);
        Assert.Equal(1f, renderer.materials[1].GetTextureOffset("Water_D").x, 3);
        Assert.Equal(0.5f, renderer.materials[1].GetTextureOffset("Water_D").y, 3);
        renderer.enabled = false;
        // While the renderer is disabled, the offset on the material stays at 1.
        Engine.Frame(50);
        Assert.Equal(1f, renderer.materials[1].GetTextureOffset("Water_D").x, 3);
        renderer.enabled = true;
        Engine.Frame();
        // One frame after re-enabling it jumps to 2.02, that is rate 1 times 101 frames of 0.02
        // seconds, so time kept counting while the renderer was hidden.
        Assert.Equal(2.02f, renderer.materials[1].GetTextureOffset("Water_D").x, 3);
        Assert.Equal(Vector2.zero, renderer.materials[0].GetTextureOffset("Water_D"));
    }

    [Fact]
    public void Colour_flicker_now_and_then_shades_the_image()
    {
        var image = Add<RawImage>();
        image.gameObject.AddComponent<Color_flicker>();
        int changes = 0;
        for (int i = 0; i < 200; i++)
        {
            Color before = image.color;
            Engine.Frame();
            Color shade = image.color;
            changes += shade == before ? 0 : 1;
            // Each frame's colour is either white or a grey whose r, g, b and a are equal and at
            // most 0.8.
            Assert.True(shade == Color.white || (shade.a <= 0.8f && shade.r == shade.a && shade.g == shade.a && shade.b == shade.a), shade.ToString());
        }
        // Between 30 and 140 changes in 200 frames means the shade changes now and then, neither
        // every frame nor never.
        Assert.InRange(changes, 30, 140);
    }

    [Fact]
    public void Save_icon_fades_in_and_out_then_hides()
    {
        var icon = Add<Image>();
        var save = icon.gameObject.AddComponent<Save_Icon>();
        // After 200 frames, four seconds, the icon is exactly red.
        Engine.Frame(200);
        Assert.Equal(Color.red, icon.color);
        // About five more seconds fade it to clear and deactivate it, and its start field ends at
        // 0.
        Assert.InRange(Until(() => !icon.gameObject.activeSelf), 245, 258);
        Assert.Equal(Color.clear, icon.color);
        Assert.Equal(0f, save.start);
    }

    [Fact]
    public void Kill_effect_fades_from_red_and_starts_red_again()
    {
        var image = Add<Image>();
        image.gameObject.AddComponent<Kill_eff_script>();
        // The first frame sets it red; about ten seconds later it is clear and inactive.
        Engine.Frame();
        Assert.Equal(Color.red, image.color);
        Assert.InRange(Until(() => !image.gameObject.activeSelf), 495, 505);
        Assert.Equal(Color.clear, image.color);
        // Once reactivated, it shows red again after a single frame.
        image.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal(Color.red, image.color);
    }

    private static Blood_Decal Blood(bool floor)
    {
        if (floor)
        {
            // A 10 by 1 by 10 floor box at the origin, so the raycast meets its top face at y 0.5.
            var box = Add<Collider>("floor");
            box.transform.localScale = new Vector3(10f, 1f, 10f);
        }
        // The prefab is an ordinary scene object; each copy is named "decal(Clone)", which is how
        // the tests find them.
        var prefab = new GameObject("decal").transform;
        prefab.localScale = new Vector3(0.5f, 0.5f, 0.1f);
        var blood = Add<Blood_Decal>();
        // The blood source sits 2.5 units above the floor top, at x 1 and z 2.
        blood.transform.position = new Vector3(1f, 3f, 2f);
        blood.PaintPrefab = prefab;
        return blood;
    }

    [Fact]
    public void Blood_decals_land_on_the_floor_below()
    {
        Blood_Decal blood = Blood(true);
        // Until throws if the script has not disabled itself within 200 frames.
        Until(() => !blood.enabled, 200);
        GameObject[] decals = Roots.Where(o => o.name == "decal(Clone)").ToArray();
        Assert.NotEmpty(decals);
        foreach (Transform decal in decals.Select(d => d.transform))
        {
            // Each decal lies on the floor top at y 0.5 and within 0.5 of the source in x and z.
            // Its x and y sizes are equal and between 0.5 and 0.7, and it keeps the prefab's z
            // size of 0.1.
            Assert.Equal(0.5f, decal.position.y, 3);
            Assert.InRange(decal.position.x, 0.5f, 1.5f);
            Assert.InRange(decal.position.z, 1.5f, 2.5f);
            Assert.InRange(decal.localScale.x, 0.5f, 0.7f);
            Assert.Equal(decal.localScale.x, decal.localScale.y, 5);
            Assert.Equal(0.1f, decal.localScale.z);
        }
    }

    [Fact]
    public void No_floor_no_decal_and_a_missing_prefab_is_logged()
    {
        Blood_Decal blood = Blood(false);
        // With no collider below, 20 frames leave the script enabled and no decal made.
        Engine.Frame(20);
        Assert.True(blood.enabled);
        Assert.DoesNotContain(Roots, o => o.name == "decal(Clone)");
        Blood_Decal missing = Blood(false);
        missing.PaintPrefab = null;
        // Output captures both standard and error output, so the message is found whichever Debug
        // call writes it.
        Assert.Contains("Missing Paint decal prefab!", Output(() => Engine.Frame()));
    }

    [Fact]
    public void Gibs_show_all_four_blood_objects()
    {
        var gibs = Add<Create_GIBs>();
        gibs.blood1 = Hidden("1");
        gibs.blood2 = Hidden("2");
        gibs.blood3 = Hidden("3");
        gibs.blood4 = Hidden("4");
        // A single frame is enough to show all four blood objects.
        Engine.Frame();
        Assert.True(gibs.blood1.activeSelf && gibs.blood2.activeSelf && gibs.blood3.activeSelf && gibs.blood4.activeSelf);
    }

    [Fact]
    public void Scene_change_loads_the_named_level()
    {
        var trigger = Add<Move_Scene>();
        trigger.level = "cave";
        Enter(trigger);
        // Entering loads the scene named in level at once, without waiting for a frame.
        Assert.Equal("cave", Active);
    }
}
