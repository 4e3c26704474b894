/*
 * Checks the player's health as enemies and events act on it. While damage is allowed, each enemy
 * touch removes a quarter, and the health text and bar follow; death opens the dead panel and
 * freezes time and audio, and continues restore full health. Recover fires SetDamageFalse and
 * waits past six seconds, and tests call it between hits so that the next touch counts again.
 * Other tests cover the health button's cost, the saved dPad choice for controls and magic enemies
 * that lower speed or jump for a while.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HealthTests : Play
{
    static void Recover()
    {
        Host.Event("SetDamageFalse");
        // 6.1 seconds runs past the span after a hit during which further touches do nothing, as
        // the second touch in the first test shows.
        Host.Wait(6.1f);
    }

    [Fact]
    public void Four_enemy_hits_kill_a_quarter_at_a_time_and_the_death_event_opens_the_dead_panel()
    {
        StoryStage(1, 6);
        var animator = Player.GetComponent<Animator>();
        Host.Touch("Enemy1");
        // After one hit health is 0.75, which shows as YEAH!! and a three-quarter bar.
        Assert.Equal(("YEAH!!", 0.75f), (TextOf("HealthText"), On<Image>("HealthBar").fillAmount));
        Assert.True(animator.GetBool("DamageDone"));
        Assert.Equal(new Color(1, 0, 0, 0.1f), On<Image>("ScreenFlash").color);
        Host.Touch("Enemy1");
        // A second touch without Recover leaves health at 0.75, so hits are ignored until the flag
        // is reset and time passes.
        Assert.Equal(0.75f, Health_Damage.currentHealth);
        Recover();
        Host.Touch("Enemy1");
        Assert.Equal("OH!!!", TextOf("HealthText"));
        Recover();
        Host.Touch("Enemy1");
        Assert.Equal("DAMN!!!", TextOf("HealthText"));
        Recover();
        Host.Touch("Enemy1");
        Assert.Equal("DEAD!!!", TextOf("HealthText"));
        Assert.True(animator.GetBool("IsDead"));

        Host.Event("Dead");
        Assert.True(Find("DeadPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.False(Host.Click("Continue"));
    }

    [Fact]
    public void Story_enemies_hurt_again_after_an_arcade_stage_and_after_a_restart_right_after_a_hit()
    {
        GamePlay_KidMode.level = 1;
        // An arcade level is loaded first, so its state is left behind when the story stage that
        // follows must still take damage.
        Load("Level1_ArcadeMode");
        StoryStage(1, 6);
        Host.Touch("Enemy1");
        Assert.Equal(0.75f, Health_Damage.currentHealth);
        // SetDamageFalse and Dead come straight after the hit, so the restart happens inside the
        // hit window; after DeadRestart the touch must still take health from 0.75 to 0.5.
        Host.Event("SetDamageFalse");
        Host.Event("Dead");
        Host.Click("DeadRestart");
        Host.Touch("Enemy1");
        Assert.Equal(0.5f, Health_Damage.currentHealth);
    }

    [Fact]
    public void A_Level6Enemy_kills_at_once()
    {
        StoryStage(6, 1);
        Host.Wait(12);
        Host.Touch("Enemy1");
        Assert.Equal(0, Health_Damage.currentHealth);
        Assert.True(Player.GetComponent<Animator>().GetBool("IsDead"));
    }

    [Fact]
    public void With_continues_left_each_death_can_be_continued_at_full_health()
    {
        GlobalVariables.allowContinue = true;
        GlobalVariables.selectCount = 1;
        GlobalVariables.increaseContinue = 2;
        StoryStage(1, 1);
        Host.Click("PowerUpSlot1");
        // The PowerUpSlot1 click with increaseContinue 2 grants two continues, and each pass
        // spends one, so the third death after the loop offers none.
        for (int death = 0; death < 2; death++)
        {
            // Health is zeroed by hand because only the Dead event opens the panel; the continue
            // must bring it back to 1.
            Health_Damage.currentHealth = 0;
            Host.Event("Dead");
            Assert.True(Host.Click("Continue"));
            Assert.Null(Find("DeadPanel"));
            Assert.Equal((1f, 1f), (Health_Damage.currentHealth, Time.timeScale));
            Assert.Equal("OH YEAH!", TextOf("HealthText"));
            Assert.Equal(new Vector3(5, 5, 5), Player.transform.position);
            Assert.False(Player.GetComponent<Animator>().GetBool("IsDead"));
        }
        Host.Event("Dead");
        Assert.False(Host.Click("Continue"));
    }

    [Fact]
    public void In_arcade_a_continue_is_usable_while_continues_are_left()
    {
        GamePlay_KidMode.level = 1;
        Load("Level1_ArcadeMode");
        // One continue is set on GamePlay_KidMode, the arcade counterpart of the story count; once
        // it is spent the second death offers none.
        GamePlay_KidMode.continueCount = 1;
        Host.Event("Dead");
        Assert.True(Host.Click("Continue"));
        Host.Event("Dead");
        Assert.False(Host.Click("Continue"));
    }

    [Fact]
    public void The_health_button_costs_a_quarter_and_shows_the_word_for_ten_seconds()
    {
        StoryStage(1, 1);
        Host.Wait(10);
        Host.Click("HealthButton");
        Assert.Equal(0.75f, Health_Damage.currentHealth);
        Assert.Equal(Player.GetComponent<GamePlay>().word, TextOf("WordText"));
        // WordText is still shown at 9.5 seconds and gone by 10.5, bracketing the ten-second
        // display.
        Host.Wait(9.5f);
        Assert.NotNull(Find("WordText"));
        Host.Wait(1);
        Assert.Null(Find("WordText"));
        // The quarter spent is saved, and Load restores 0.75 over the zeroed field.
        GlobalVariables.health = 0;
        GlobalVariables.Load();
        Assert.Equal(0.75f, GlobalVariables.health);
    }

    [Fact]
    public void The_control_scheme_follows_the_saved_dPad_option()
    {
        StoryStage(1, 1);
        // With the launch value of dPad, the joystick shows and the four-way pad does not.
        Assert.Equal((false, true), (Find("FourWayPad") != null, Find("Joystick") != null));
        GlobalVariables.dPad = true;
        Load("Level1");
        Assert.Equal((true, false), (Find("FourWayPad") != null, Find("Joystick") != null));
    }

    [Fact]
    public void A_magic_enemy_explodes_and_powers_down_for_a_while_unless_shielded()
    {
        StoryStage(1, 1);
        // Each magic enemy halves its stat: speed multiplier 2.5 to 1.25 and jump 12 to 6, the
        // values that return after 5.5 seconds.
        Host.Touch("SpeedDown");
        Assert.NotNull(GameObject.FindWithTag("BombBlast"));
        Assert.Null(Find("SpeedDown"));
        Assert.Equal(1.25f, ThirdPersonCharacter.m_MoveSpeedMultiplier);
        Host.Touch("JumpDown");
        Assert.Equal(6f, ThirdPersonCharacter.m_JumpPower);
        Host.Wait(5.5f);
        Assert.Equal((2.5f, 12f), (ThirdPersonCharacter.m_MoveSpeedMultiplier, ThirdPersonCharacter.m_JumpPower));

        GlobalVariables.shield = true;
        GlobalVariables.selectCount = 1;
        Load("Level1");
        Host.Click("PowerUpSlot1");
        // With the shield chosen and used from slot 1, touching SpeedDown leaves speed at 2.5.
        Host.Touch("SpeedDown");
        Assert.Equal(2.5f, ThirdPersonCharacter.m_MoveSpeedMultiplier);
    }
}
