/*
 * Tests what the menu starts: the intro on a first story launch, the saved stage on a later
 * launch, locked levels refused, saves read once per launch, and arcade beginning a fresh run.
 * PlayStory reloads the menu only when another scene is active, then clicks through to a level.
 * Tests call Relaunch when they need saved values read back as a new launch would.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    // Opens the menu's story screen and clicks a level's button, as the player does.
    static void PlayStory(int level)
    {
        if (Scene != "Menu") Load("Menu");
        Host.Click("StoryMode");
        Host.Click("Level" + level);
        // An extra frame is stepped after the click, as Load does after LoadScene, so Scene
        // reflects the level chosen.
        Engine.Step();
    }

    [Fact]
    public void A_first_launch_plays_the_intro_then_the_menu_opens_its_story_screen()
    {
        Load("Menu");
        Assert.Null(Find("StoryScreen"));
        PlayStory(1);
        // firstStoryMode is true at launch, so the first story pick goes to the intro instead of
        // Level1.
        Assert.Equal(Scenes.IntroCutScene, Scene);
        Host.Click("Skip");
        Engine.Step();
        Assert.Equal("Menu", Scene);
        Assert.True(Find("StoryScreen").activeSelf);
        PlayStory(1);
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void A_new_launch_resumes_the_saved_stage_of_the_saved_level()
    {
        (GlobalVariables.level, GlobalVariables.stage) = (2, 3);
        GlobalVariables.level2Unlocked = true;
        GlobalVariables.firstStoryMode = false;
        // Level and stage go in Save, firstStoryMode in Save2 and the level unlock in Save4, as
        // the round-trip test checks, so all three files are written before relaunching.
        GlobalVariables.Save();
        GlobalVariables.Save2();
        GlobalVariables.Save4();
        Relaunch();
        PlayStory(2);
        Assert.Equal("Level2", Scene);
        Assert.Equal((2, 3), (GamePlay.level, GamePlay.stage));
    }

    [Fact]
    public void Locked_levels_do_not_start_and_other_levels_start_at_stage_1()
    {
        GlobalVariables.firstStoryMode = false;
        GlobalVariables.level2Unlocked = true;
        // Level 3 is still locked, so the click leaves the menu active.
        PlayStory(3);
        Assert.Equal("Menu", Scene);
        PlayStory(2);
        Assert.Equal((2, 1), (GamePlay.level, GamePlay.stage));
        GlobalVariables.allLevelUnlocked = true;
        PlayStory(6);
        Assert.Equal("Level6", Scene);
    }

    [Fact]
    public void The_saves_are_loaded_once_a_launch()
    {
        GlobalVariables.vq = 700;
        GlobalVariables.Save2();
        Relaunch();
        Load("Menu");
        // The second menu load keeps 900 in memory, so the save holding 700 is not read again
        // within one launch.
        Assert.Equal(700, GlobalVariables.vq);
        GlobalVariables.vq = 900;
        Load("Menu");
        Assert.Equal(900, GlobalVariables.vq);
    }

    [Fact]
    public void Arcade_starts_a_new_run_at_level_1()
    {
        GlobalVariables.currentScore = 800;
        GamePlay_KidMode.level = 4;
        Load("Menu");
        Host.Click("ArcadeMode");
        Engine.Step();
        Assert.Equal("Level1_ArcadeMode", Scene);
        // Arcade sets the run's score to 0 and the arcade level to 1, whatever they held before.
        Assert.Equal((true, 0, 1), (GlobalVariables.isArcadeMode, GlobalVariables.currentScore, GamePlay_KidMode.level));
    }
}
