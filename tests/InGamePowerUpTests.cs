/*
 * Exercises the in-game power-up slots. The powers chosen before a stage fill slots in a fixed
 * order, each slot can be used once, and timed powers change the player's stats or damage flags
 * until their fill runs out. Choose sets GlobalVariables booleans by name and sets selectCount to
 * how many were named, which is what a stage reads when it lays out its slots. Label and Fill read
 * a slot's text and remaining fill so tests can watch a power drain.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGamePowerUpTests : Play
{
    static void Choose(params string[] flags)
    {
        // A misspelt name makes GetField return null, so SetValue throws NullReferenceException
        // before any stage loads.
        foreach (string flag in flags) typeof(GlobalVariables).GetField(flag).SetValue(null, true);
        GlobalVariables.selectCount = flags.Length;
    }

    static string Label(int slot) => Find("SlotLabel" + slot).GetComponent<Text>().text;
    static float Fill(int slot) => Find("Fill" + slot).GetComponent<Image>().fillAmount;

    [Fact]
    public void Speed_continue_health_and_shield_fill_the_slots_in_order_and_each_runs_once()
    {
        Choose("shield", "healthFull", "increaseSpeed", "allowContinue");
        GlobalVariables.increaseContinue = 2;
        StoryStage();
        // Labels come out in the order speed, continue, health, shield, not in the order the flags
        // were passed to Choose.
        Assert.Equal(new[] { "Increase\nSpeed", "Continue", "Health\nFull", "Shield" }, new[] { Label(1), Label(2), Label(3), Label(4) });

        Host.Click("PowerUpSlot1");
        // Speed raises the multiplier from 2.5 to 4, and a second click on the used slot is
        // refused.
        Assert.Equal(4, ThirdPersonCharacter.m_MoveSpeedMultiplier);
        Assert.False(Host.Click("PowerUpSlot1"));
        Host.Wait(15);
        // Near half full at 15 seconds and empty by 31, with speed back at 2.5, which fits a
        // 30-second run; the upgrade test's 45 after adding 15 agrees.
        Assert.InRange(Fill(1), 0.45f, 0.55f);
        Host.Wait(16);
        Assert.Equal(2.5f, ThirdPersonCharacter.m_MoveSpeedMultiplier);
        Assert.Equal(0, Fill(1));

        Host.Click("PowerUpSlot2");
        // The continue slot adds increaseContinue, 2 here, to the count and empties at once
        // because it has no timer.
        Assert.Equal(2, GamePlay.continueCount);
        Assert.Equal(0, Fill(2));

        Health_Damage.currentHealth = 0.25f;
        Host.Click("PowerUpSlot3");
        Assert.Equal(1, Health_Damage.currentHealth);
        Assert.Equal("OH YEAH!", TextOf("HealthText"));

        Host.Click("PowerUpSlot4");
        // The player's eleventh child turns on with the shield and off when it ends.
        Assert.True(Player.transform.GetChild(10).gameObject.activeSelf);
        Assert.False(GamePlay.canReceiveDamage || GamePlay.canReceiveMagicDamage);
        // After 31.5 seconds the shield has run out and both damage flags are back on.
        Host.Wait(31.5f);
        Assert.True(GamePlay.canReceiveDamage && GamePlay.canReceiveMagicDamage);
        Assert.False(Player.transform.GetChild(10).gameObject.activeSelf);
    }

    [Fact]
    public void In_Level6_the_shield_blocks_its_enemy_drains_and_turns_off()
    {
        Choose("shield");
        StoryStage(6, 1);
        Host.Wait(20);
        Host.Click("PowerUpSlot1");
        Host.Touch("Enemy1");
        // A Level6 enemy empties health in one touch, as HealthTests shows, but with the shield on
        // health stays at 1.
        Assert.Equal(1, Health_Damage.currentHealth);
        Host.Wait(31);
        Assert.Equal(0, Fill(1));
        Assert.False(Player.transform.GetChild(10).gameObject.activeSelf);
        Assert.True(GamePlay.canReceiveDamage);
    }

    [Fact]
    public void Magnet_guide_jump_and_show_word_act_for_their_time()
    {
        Choose("magnet", "guide", "increaseJump", "showWord");
        StoryStage();
        // The target is the letter clone named after GamePlay.current, and the player is put 30
        // units from it along x so the magnet's pull can be measured.
        var target = GameObject.Find(GamePlay.current + "(Clone)");
        Player.transform.position = target.transform.position + new Vector3(30, 0, 0);
        var start = target.transform.position;

        Host.Click("PowerUpSlot1");
        Host.Wait(0.9f);
        // Within 0.9 seconds the magnet has moved the letter off its start and closer than 30.
        Assert.True(Vector3.Distance(target.transform.position, Player.transform.position) < 30);
        Assert.NotEqual(start, target.transform.position);

        Host.Click("PowerUpSlot2");
        var line = Player.GetComponent<LineRenderer>();
        // While the guide is active, the second point of its line sits on the target, and it goes
        // back to the origin once the guide ends.
        Assert.Equal(target.transform.position, line.GetPosition(1));
        Host.Wait(31);
        Assert.Equal(new Vector3(0, 0, 0), line.GetPosition(1));

        Host.Click("PowerUpSlot3");
        // Jump goes from 12 to 15 and WordText shows; the word is gone by about 15.5 seconds, and
        // the jump is back to 12 by about 31.5.
        Assert.Equal(15, ThirdPersonCharacter.m_JumpPower);
        Host.Click("PowerUpSlot4");
        Assert.True(Find("WordText").activeSelf);
        Host.Wait(15.5f);
        Assert.False(GameObject.Find("WordText") != null);
        Host.Wait(16);
        Assert.Equal(12, ThirdPersonCharacter.m_JumpPower);
    }

    [Fact]
    public void Slots_past_the_number_chosen_stay_unusable()
    {
        Choose("guide", "increaseSpeed");
        StoryStage();
        Assert.Equal("Increase\nSpeed", Label(1));
        Assert.Equal("Guide", Label(2));
        // GameObject.Find skips inactive objects, so null here means slot 3 is hidden, while the
        // third and fourth toggles, reached as children of PowerUps, stay non-interactable.
        Assert.Null(Find("PowerUpSlot3"));
        Assert.True(On<Toggle>("PowerUpSlot2").interactable);
        Assert.False(Find("PowerUps").transform.GetChild(2).GetComponent<Toggle>().interactable);
        Assert.False(Find("PowerUps").transform.GetChild(3).GetComponent<Toggle>().interactable);
    }

    [Fact]
    public void In_arcade_the_continue_and_shield_act_on_the_arcade_stage()
    {
        Choose("allowContinue", "shield");
        GlobalVariables.increaseContinue = 3;
        Load("Level1_ArcadeMode");
        // Without speed chosen, continue takes slot 1 and shield slot 2.
        Assert.Equal("Continue", Label(1));
        Host.Click("PowerUpSlot1");
        // increaseContinue 3 lands in GamePlay_KidMode.continueCount, not the story count.
        Assert.Equal(3, GamePlay_KidMode.continueCount);
        Host.Click("PowerUpSlot2");
        Assert.False(GamePlay_KidMode.canReceiveDamage || GamePlay_KidMode.canReceiveMagicDamage);
        Host.Touch("Enemy1");
        Assert.Equal(1, Health_Damage.currentHealth);
        Host.Wait(31.5f);
        Assert.True(GamePlay_KidMode.canReceiveDamage);
        Assert.Equal(0, Fill(2));
        // An emptied shield slot refuses a second use.
        Assert.False(Host.Click("PowerUpSlot2"));
    }
}
