/*
 * Plays story stages from start to end. The tests cover spelling the word in order, the score and
 * VQ it earns, where the word and its letters come from, how stages advance per level and unlock
 * the next, and the screens after a stage such as the power-up offer, ads, tutorial and pause.
 * Each test loads a stage through StoryStage, often finishes it with SpellStoryWord, and then
 * reads the stage menu texts and GlobalVariables. Saves are checked by clearing a field and
 * calling the matching Load, so a value that comes back was read from disk.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StoryStageTests : Play
{
    [Fact]
    public void A_stage_is_spelt_in_order_and_scored_in_VQ()
    {
        var gp = StoryStage(1, 1);
        Host.Wait(10);
        // Touching each letter at height 2 catches it in the air and earns the air bonus; ground
        // catches in another test earn none.
        foreach (char c in gp.word) Host.Touch(c + "(Clone)", 2);
        Host.Wait(1.1f);

        Assert.True(Find("StageMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Completion Bonus : 5000", TextOf("StageCompleted"));
        Assert.Equal("Time Bonus : 5000", TextOf("TimeBonus"));
        Assert.Equal(" Air Bonus :600", TextOf("AirBonus"));
        Assert.Equal(" Penalty : -0", TextOf("Penalty"));
        // Example: with totalDistance 150, final is 5000 + 5000 + 1850 + 600 = 12450 and VQ is
        // half, 6225; an odd final loses its half unit to integer division.
        int final = 5000 + 5000 + (2000 - Scoring.totalDistance) + 600;
        Assert.Equal(" Final Score :" + final, TextOf("FinalScore"));
        Assert.Equal(" VQ :" + final / 2, TextOf("StageVq"));
        Assert.Equal(final / 2, GlobalVariables.vq);
        Assert.Contains(Player.GetComponent<AudioSource>().oneShots, c => c.name == "Win");
    }

    [Fact]
    public void The_word_comes_from_the_levels_list_with_its_letters_laid_out_and_its_meaning_shown()
    {
        // A separate WordsScript builds the same lists, so the stage word can be checked against
        // wc1List and wc4List.
        var lists = new WordsScript();
        lists.CreateWordArray();
        lists.WordComplexityList();
        var gp = StoryStage(1, 1);
        Assert.Contains(gp.word, lists.wc1List);
        var laid = GameObject.FindGameObjectsWithTag("Letters").Select(l => l.name).ToList();
        // 27 letters are laid out, and each letter of the word appears at least as often as the
        // word needs it, so repeated letters can be spelt.
        Assert.Equal(27, laid.Count);
        foreach (var g in gp.word.GroupBy(c => c))
            Assert.True(laid.Count(n => n == g.Key + "(Clone)") >= g.Count());
        Assert.Equal(WordsScript.meanings[gp.word], TextOf("Meaning"));
        Assert.NotEqual("", TextOf("Meaning"));

        Assert.Contains(StoryStage(4, 8).word, lists.wc4List);
    }

    [Fact]
    public void Wrong_letters_cost_200_each_and_ground_catches_earn_no_air_bonus()
    {
        var gp = StoryStage(1, 1);
        Host.Wait(10);
        // Unlike the arcade helper, this picks a letter found nowhere in the word, so neither
        // touch can count as progress.
        string wrong = GameObject.FindGameObjectsWithTag("Letters").Select(l => l.name).First(n => !gp.word.Contains(n[0]));
        Host.Touch(wrong);
        Host.Touch(wrong);
        foreach (char c in gp.word) Host.Touch(c + "(Clone)");
        Host.Wait(1.1f);
        Assert.Equal(" Air Bonus :0", TextOf("AirBonus"));
        // Two wrong touches at 200 each make -400.
        Assert.Equal(" Penalty : -400", TextOf("Penalty"));
    }

    [Fact]
    public void Level1_moves_five_stages_a_win_and_Next_reloads_the_stage()
    {
        StoryStage(1, 1);
        SpellStoryWord();
        // One win in level 1 moves from stage 1 to 6, both in GamePlay and in the saved stage.
        Assert.Equal(6, GamePlay.stage);
        Assert.Equal(6, GlobalVariables.stage);
        // firstPowerUp is cleared so Next reloads the stage instead of opening the power-up offer.
        GlobalVariables.firstPowerUp = false;
        Host.Click("Next");
        Assert.Equal("Level1", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Enemy1").activeSelf);
    }

    [Fact]
    public void Finishing_stage_10_unlocks_the_next_level_then_its_cutscene_leads_to_the_menu()
    {
        GlobalVariables.level = 2;
        StoryStage(2, 9);
        SpellStoryWord();
        // In level 2 a win moves two stages, so stage 9 passes stage 10 and play moves to level 3,
        // stage 1.
        Assert.Equal((3, 1), (GamePlay.level, GamePlay.stage));
        Assert.True(GlobalVariables.level3Unlocked);
        GlobalVariables.level3Unlocked = false;
        GlobalVariables.Load4();
        Assert.True(GlobalVariables.level3Unlocked);

        GlobalVariables.firstPowerUp = false;
        Host.Click("Next");
        Assert.True(Find("CutScene").activeSelf);
        // Level2 is still active 16.5 seconds into the cutscene, and the menu is open one second
        // later.
        Host.Wait(16.5f);
        Assert.Equal("Level2", Scene);
        Host.Wait(1);
        Assert.Equal("Menu", Scene);
        Assert.True(Find("StoryScreen").activeSelf);
    }

    [Fact]
    public void Other_levels_move_two_stages_and_Restart_saves_the_stage_and_reloads()
    {
        GlobalVariables.level = 3;
        StoryStage(3, 3);
        SpellStoryWord();
        // Stage 3 plus two is 5, and level 4 stays locked.
        Assert.Equal(5, GamePlay.stage);
        Assert.False(GlobalVariables.level4Unlocked);
        Host.Click("Restart");
        Assert.Equal("Level3", Scene);
        Assert.Equal(1, Time.timeScale);
        // Clearing stage and calling Load proves Restart saved stage 5.
        GlobalVariables.stage = 0;
        GlobalVariables.Load();
        Assert.Equal(5, GlobalVariables.stage);

        // Replaying an earlier level and restarting it keeps the saved level's stage.
        StoryStage(1, 1);
        Host.Event("Dead");
        Host.Click("DeadRestart");
        GlobalVariables.stage = 0;
        GlobalVariables.Load();
        Assert.Equal((3, 5), (GlobalVariables.level, GlobalVariables.stage));
    }

    [Fact]
    public void In_Level4_the_target_letter_changes_place_every_15_seconds()
    {
        StoryStage(4, 1);
        var target = GameObject.Find(GamePlay.current + "(Clone)");
        var start = target.transform.position;
        // The letter is unmoved at 14.5 seconds and moved by 15.5, bracketing the 15-second
        // change.
        Host.Wait(14.5f);
        Assert.Equal(start, target.transform.position);
        Host.Wait(1);
        Assert.NotEqual(start, target.transform.position);
    }

    [Fact]
    public void An_ad_is_asked_for_after_every_third_completed_game()
    {
        GlobalVariables.firstPowerUp = false;
        // Counting from one completed game, the second completion asks for no ad and the third
        // asks for one, so asked goes from 0 to 1.
        GlobalVariables.noOfGamesCompleted = 1;
        StoryStage(1, 1);
        SpellStoryWord();
        Host.Click("Next");
        Assert.Equal(0, Advertisement.asked);
        SpellStoryWord();
        Host.Click("Next");
        Assert.Equal(1, Advertisement.asked);
    }

    [Fact]
    public void The_tutorial_shows_on_the_first_stage_only()
    {
        StoryStage(1, 1);
        Host.Wait(10);
        Assert.True(Find("TutorialPanel").activeSelf);
        Relaunch();
        // After the relaunch, Load3 reads back what the first stage saved, and the tutorial then
        // stays hidden.
        GlobalVariables.Load3();
        StoryStage(1, 1);
        Host.Wait(10);
        Assert.Null(Find("TutorialPanel"));
    }

    [Fact]
    public void Next_with_5000_VQ_offers_power_ups_once_and_PowerUpLater_closes_the_offer()
    {
        StoryStage(1, 1);
        SpellStoryWord();
        // One win gives at least 5000 VQ, enough for the offer to appear on Next.
        Assert.True(GlobalVariables.vq >= 5000);
        Host.Click("Next");
        Assert.True(Find("FirstPowerPanel").activeSelf);
        Assert.Equal("Level1", Scene);
        Host.Click("PowerUpLater");
        Assert.Null(Find("FirstPowerPanel"));
        // A second Next shows no offer, and Load2 confirms firstPowerUp was saved as false.
        Host.Click("Next");
        Assert.Null(Find("FirstPowerPanel"));
        GlobalVariables.firstPowerUp = true;
        GlobalVariables.Load2();
        Assert.False(GlobalVariables.firstPowerUp);
    }

    [Fact]
    public void The_offer_opens_the_power_up_panel_in_the_menu()
    {
        StoryStage(1, 1);
        SpellStoryWord();
        Host.Click("Next");
        Host.Click("PowerUpNow");
        Assert.Equal("Menu", Scene);
        Assert.True(Find("PowerUpPanel").activeSelf);
        // enablePowerUpPanel is cleared once the menu has opened the panel.
        Assert.False(GlobalVariables.enablePowerUpPanel);
    }

    [Fact]
    public void Escape_opens_the_pause_panel_and_stops_the_clock_until_Resume()
    {
        StoryStage(1, 1);
        Host.Wait(12);
        Host.Key(KeyCode.Escape, 1);
        Assert.True(On<Animator>("PausePanel").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        // With time stopped, the clock text stays the same over five seconds of waiting.
        string clock = TextOf("Time");
        Host.Wait(5);
        Assert.Equal(clock, TextOf("Time"));

        Host.Click("Resume");
        Assert.False(On<Animator>("PausePanel").enabled);
        Assert.False(AudioListener.pause);
        Host.Wait(2);
        // After Resume, two seconds are enough to change the clock again.
        Assert.NotEqual(clock, TextOf("Time"));
    }
}
