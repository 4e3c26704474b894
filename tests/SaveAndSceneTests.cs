/*
 * Covers the four save files and a few scene behaviours. The round-trip test sets fields from each
 * file, saves all four, relaunches to launch values and loads them back, and the refusal test
 * writes a file of the wrong type where Load4 reads. Other tests follow the intro's clip timing
 * and screen sleep setting, the menu's final-score count-up, the clips on the player's audio
 * source, and the props that spin or scale with the player's distance.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveAndSceneTests : Play
{
    [Fact]
    public void Each_save_file_round_trips_its_fields()
    {
        (GlobalVariables.level, GlobalVariables.stage, GlobalVariables.health) = (4, 7, 0.5f);
        (GlobalVariables.vq, GlobalVariables.magnetLock, GlobalVariables.guide, GlobalVariables.shieldTime, GlobalVariables.firstStoryMode) = (1234, false, true, 45, false);
        (GlobalVariables.u8, GlobalVariables.dPad, GlobalVariables.firstGamePlay) = (3, true, false);
        (GlobalVariables.level5Unlocked, GlobalVariables.ArcadeModeL6HighScore, GlobalVariables.kidModeL2HighScore) = (true, 9000, 77);
        GlobalVariables.Save();
        GlobalVariables.Save2();
        GlobalVariables.Save3();
        GlobalVariables.Save4();
        // Relaunch resets the static fields but keeps the save folder, so any value that matches
        // after loading came from the files.
        Relaunch();
        GlobalVariables.Load();
        GlobalVariables.Load2();
        GlobalVariables.Load3();
        GlobalVariables.Load4();
        Assert.Equal((4, 7, 0.5f), (GlobalVariables.level, GlobalVariables.stage, GlobalVariables.health));
        Assert.Equal((1234, false, true, 45, false), (GlobalVariables.vq, GlobalVariables.magnetLock, GlobalVariables.guide, GlobalVariables.shieldTime, GlobalVariables.firstStoryMode));
        Assert.Equal((3, true, false), (GlobalVariables.u8, GlobalVariables.dPad, GlobalVariables.firstGamePlay));
        Assert.Equal((true, 9000, 77), (GlobalVariables.level5Unlocked, GlobalVariables.ArcadeModeL6HighScore, GlobalVariables.kidModeL2HighScore));
    }

    [Fact]
    public void A_save_file_holding_another_type_is_refused()
    {
        // A List<int> is written where Load4 reads; Load4 throws SerializationException for it,
        // and level2Unlocked keeps its launch value.
        using (var file = File.Create(Application.persistentDataPath + "/playerInfo4.dat"))
            new BinaryFormatter().Serialize(file, new System.Collections.Generic.List<int> { 1 });
        Assert.Throws<SerializationException>(() => GlobalVariables.Load4());
        Assert.False(GlobalVariables.level2Unlocked);
    }

    [Fact]
    public void The_intro_plays_six_clips_in_turn_then_opens_the_story_screen()
    {
        Load(Scenes.IntroCutScene);
        // Find skips inactive objects, so this lists which clip numbers are currently active.
        string Showing() => string.Join(",", Enumerable.Range(1, 6).Where(n => Find("Clip" + n) != null));
        Assert.Equal("1", Showing());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Host.Wait(0.5f);
        // Each wait is the gap to the next clip after the first 0.5 seconds: clip 2 at 38.5, clip
        // 3 at 68.5, clip 4 at 114.5, clip 5 at 153.5 and clip 6 at 201.5 seconds.
        foreach (var (wait, clip) in new[] { (38, "2"), (30, "3"), (46, "4"), (39, "5"), (48, "6") })
        {
            Host.Wait(wait);
            Assert.Equal(clip, Showing());
        }
        Host.Wait(133);
        // One more frame is stepped before reading the scene, as after Skip in MenuTests.
        Engine.Step();
        Assert.Equal("Menu", Scene);
        Assert.True(Find("StoryScreen").activeSelf);
        // Leaving the intro puts screen sleep back to the system setting.
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
        GlobalVariables.firstStoryMode = true;
        GlobalVariables.Load2();
        Assert.False(GlobalVariables.firstStoryMode);
    }

    [Fact]
    public void The_final_score_counts_up_to_the_runs_score()
    {
        GlobalVariables.currentScore = 4321;
        Load("Menu");
        Host.Wait(0.5f);
        // The text is still counting at 0.5 seconds and shows the full 4321 by 2.5.
        Assert.NotEqual(" Final Score = 4321", TextOf("FinalScore"));
        Host.Wait(2);
        Assert.Equal(" Final Score = 4321", TextOf("FinalScore"));
    }

    [Fact]
    public void Player_sounds_play_on_the_players_audio_source()
    {
        StoryStage();
        var audio = Player.GetComponent<AudioSource>();
        Host.Wait(3);
        // After three seconds the latest one-shot is the Word clip.
        Assert.Equal("Word", audio.oneShots.Last().name);
        Host.Event("FallingSound");
        Host.Event("DyingSound");
        Assert.Equal(new[] { "Fall", "Death" }, audio.oneShots.Skip(audio.oneShots.Count - 2).Select(c => c.name));
        Host.Event("SwimSound");
        // Swim is set as the source's clip rather than played as a one-shot, so it shows in clip
        // and isPlaying.
        Assert.Equal(("Swim", true), (audio.clip.name, audio.isPlaying));
    }

    [Fact]
    public void Props_spin_and_the_signpost_scales_with_the_players_distance()
    {
        StoryStage();
        // After waiting 1 - 1/30 seconds, the windmill has turned 36 degrees about y and the coin
        // 90.
        Host.Wait(1 - 1f / 30);
        Assert.Equal(36, Find("Windmill").transform.eulerAngles.y, 1);
        Assert.Equal(90, Find("Coin").transform.eulerAngles.y, 1);
        Assert.Equal(new Vector3(60, 300, 60).ToString(), Find("RedGem").transform.eulerAngles.ToString());

        Player.transform.position = new Vector3(0, 0, 200);
        Host.Wait(1);
        // The signpost's scale grows as the player nears: 2 at (0, 0, 200) and 8 when standing on
        // it.
        Assert.Equal(2, Find("Signpost").transform.localScale.x);
        Player.transform.position = Find("Signpost").transform.position;
        Host.Wait(1);
        Assert.Equal(8, Find("Signpost").transform.localScale.x);
    }
}
