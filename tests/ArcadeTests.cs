/*
 * Drives arcade mode through the menu and the arcade levels, checking how a stage's score is
 * worked out, carried into the run's current score, saved as the level 1 high score and reported
 * to the board, and how death and the last level end a run. StartArcade enters arcade the way a
 * player does and returns the player's GamePlay_KidMode. Spell then reads the target word from it
 * and touches letters. Every test relies on the fresh launch that the Play base constructor sets
 * up.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ArcadeTests : Play
{
    static GamePlay_KidMode StartArcade()
    {
        Load("Menu");
        Host.Click("ArcadeMode");
        Engine.Step();
        return Player.GetComponent<GamePlay_KidMode>();
    }

    static void Spell(GamePlay_KidMode gk, int wrongLetters)
    {
        Host.Wait(2);
        // Picks the first laid-out letter whose first character differs from the word's first
        // letter, so the touch counts as wrong. A letter that appears later in the word can still
        // be picked, because only the letter the player must touch next is avoided.
        string wrong = GameObject.FindGameObjectsWithTag("Letters").Select(l => l.name).First(n => n[0] != gk.word[0]);
        for (int n = 0; n < wrongLetters; n++) Host.Touch(wrong);
        foreach (char c in gk.word) Host.Touch(c + "(Clone)");
        // Waits just past a second after the last letter so the stage has ended before score texts
        // are read, as SpellStoryWord in Play does.
        Host.Wait(1.1f);
    }

    [Fact]
    public void A_stage_adds_its_score_to_the_run_saves_the_high_score_and_reports_it()
    {
        var gk = StartArcade();
        Assert.Equal("Level1_ArcadeMode", Scene);
        Assert.Equal("High Score : 0", TextOf("HighScore"));
        Spell(gk, 1);

        Assert.Equal(" Penalty : -20", TextOf("Penalty"));
        // Example: with totalDistance 305, (2000 - 305) / 10 is 169 by integer division, so final
        // is 500 + 500 + 169 - 20 = 1149; the 20 matches the one wrong letter from Spell(gk, 1).
        int final = 500 + 500 + (2000 - Scoring_ArcadeMode.totalDistance) / 10 - 20;
        Assert.Equal(" Final Score :" + final, TextOf("FinalScore"));
        Assert.Equal(final, GlobalVariables.currentScore);
        Assert.Equal(final, GlobalVariables.ArcadeModeL1HighScore);
        Assert.Equal(final, Social.best[LeaderboardManager.GreenWorldAM]);
        // Clearing the field and calling Load4 proves the high score was written to the save file,
        // not only kept in memory.
        GlobalVariables.ArcadeModeL1HighScore = 0;
        GlobalVariables.Load4();
        Assert.Equal(final, GlobalVariables.ArcadeModeL1HighScore);

        Host.Click("Next");
        Assert.Equal("Level2_ArcadeMode", Scene);
        Assert.Equal(final, GlobalVariables.currentScore);
        // n0 adds group separators, so 1149 shows as 1,149, as the 5,000 high score in another
        // test also shows.
        Assert.Equal("Score :" + final.ToString("n0"), TextOf("CurrentScore"));
        Assert.InRange(Player.GetComponent<GamePlay_KidMode>().word.Length, 4, 5);
    }

    [Fact]
    public void Distance_is_counted_from_where_the_player_starts()
    {
        // The handler moves the player as the scene loads, so a distance of 0 after three seconds
        // shows counting starts at that spawn point; it is removed right after so only this load
        // is affected.
        Action<Scene, LoadSceneMode> spawn = (scene, mode) => Player.transform.position = new Vector3(100, 0, 100);
        SceneManager.sceneLoaded += spawn;
        Load("Level1_ArcadeMode");
        SceneManager.sceneLoaded -= spawn;
        Host.Wait(3);
        Assert.Equal(0, Scoring_ArcadeMode.totalDistance);
    }

    [Fact]
    public void A_run_below_the_high_score_leaves_it_and_the_board_alone()
    {
        GlobalVariables.ArcadeModeL1HighScore = 5000;
        var gk = StartArcade();
        Assert.Equal("High Score : 5,000", TextOf("HighScore"));
        Spell(gk, 3);
        Assert.True(GlobalVariables.currentScore > 0);
        Assert.Equal(5000, GlobalVariables.ArcadeModeL1HighScore);
        // The Play constructor clears Social.best, so empty here means this run reported nothing.
        Assert.Empty(Social.best);
    }

    [Fact]
    public void Death_with_no_continue_left_can_restart_the_same_level()
    {
        GamePlay_KidMode.level = 2;
        Load("Level2_ArcadeMode");
        Host.Event("Dead");
        // With no continue available the click returns false, which is the state DeadRestart must
        // work from.
        Assert.False(Host.Click("Continue"));
        Host.Click("DeadRestart");
        Assert.Equal("Level2_ArcadeMode", Scene);
        Assert.Null(Find("DeadPanel"));
        // Death pauses audio, as HealthTests checks, so restarting must undo that and get the
        // clock running again.
        Assert.False(AudioListener.pause);
        Host.Wait(2);
        Assert.NotEqual("Time : 0", TextOf("Time"));
    }

    [Fact]
    public void After_level_6_Next_returns_to_the_menu()
    {
        GamePlay_KidMode.level = 6;
        Load("Level6_ArcadeMode");
        var gk = Player.GetComponent<GamePlay_KidMode>();
        Spell(gk, 0);
        Assert.Equal(" Final Score :3000", TextOf("FinalScore"));
        Assert.Equal(3000, Social.best[LeaderboardManager.DeathWorldAM]);
        Host.Click("Next");
        Assert.Equal("Menu", Scene);
    }
}
