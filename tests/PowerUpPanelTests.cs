/*
 * Checks the menu's power-up panel. It covers which powers show locked, their upgrade levels and
 * earlier picks, the four-pick limit, and the VQ costs of unlocking and upgrading, with refusals
 * when VQ is short. OpenPanel loads the menu and opens the panel, and Locks gathers the eight lock
 * flags so a test can assert over all of them. Only a purchase allowed by
 * Store.LetNextPurchaseSucceed changes locks or VQ, and results are checked again after reloading
 * the saves.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PowerUpPanelTests : Play
{
    static void OpenPanel()
    {
        Load("Menu");
        Host.Click("PowerUps");
    }

    /// <summary>
    /// The order follows PowerUp1 to PowerUp8: speed, continue, health, shield, magnet, guide,
    /// jump, show word.
    /// </summary>
    static bool[] Locks => new[] { GlobalVariables.increaseSpeedLock, GlobalVariables.allowContinueLock, GlobalVariables.healthFullLock,
        GlobalVariables.shieldLock, GlobalVariables.magnetLock, GlobalVariables.guideLock, GlobalVariables.increaseJumpLock, GlobalVariables.showWordLock };

    [Fact]
    public void The_panel_shows_locks_levels_and_earlier_choices_and_refuses_a_fifth_pick()
    {
        (GlobalVariables.allowContinueLock, GlobalVariables.shieldLock, GlobalVariables.magnetLock, GlobalVariables.guideLock, GlobalVariables.increaseJumpLock) =
            (false, false, false, false, false);
        GlobalVariables.u2 = 3;
        GlobalVariables.allowContinue = true;
        OpenPanel();
        // Speed's lock was left on, so only its locked button is active and Find misses the hidden
        // unlocked one.
        Assert.True(Find("PowerUp1Locked").activeSelf);
        Assert.Null(Find("PowerUp1"));
        Assert.Equal("Level 3", TextOf("Upgrade2"));
        // allowContinue set beforehand counts as one pick, so its toggle starts on and selectCount
        // is 1.
        Assert.True(On<Toggle>("PowerUp2").isOn);
        Assert.Equal(1, GlobalVariables.selectCount);
        Assert.Equal("Unlock All Powers\n For $2.99", TextOf("BuyAllPower"));

        // Three more picks reach four; the fifth click returns false and leaves increaseJump off.
        foreach (string pick in new[] { "PowerUp4", "PowerUp5", "PowerUp6" }) Assert.True(Host.Click(pick));
        Assert.Equal(4, GlobalVariables.selectCount);
        Assert.False(Host.Click("PowerUp7"));
        Assert.False(GlobalVariables.increaseJump);
        // Clicking the picked PowerUp6 again unpicks guide, which frees a place for jump.
        Assert.True(Host.Click("PowerUp6"));
        Assert.False(GlobalVariables.guide);
        Assert.True(Host.Click("PowerUp7"));
        Assert.True(GlobalVariables.increaseJump);
    }

    [Fact]
    public void Unlocking_costs_5000_for_speed_and_25000_for_the_others_and_is_refused_when_short()
    {
        GlobalVariables.vq = 4999;
        OpenPanel();
        // 4999 is one short of the 5000 speed unlock, so the message shows and the lock stays.
        Host.Click("PowerUp1Locked");
        Host.Click("UnlockYes");
        Assert.Equal(" You do not have enough VQ to unlock this item ", TextOf("UnlockMessage"));
        Assert.True(GlobalVariables.increaseSpeedLock);
        Host.Click("UnlockNo");
        Assert.Null(Find("UnlockPanel"));

        GlobalVariables.vq = 30000;
        Host.Click("PowerUp8Locked");
        Assert.Equal("buy 50000 Vq for $0.99", TextOf("UnlockBuyVq"));
        Host.Click("UnlockYes");
        // Example: 30000 minus 25000 for show word leaves 5000, exactly the speed unlock, which
        // then leaves 0.
        Assert.Equal(5000, GlobalVariables.vq);
        Assert.True(Find("PowerUp8").activeSelf);
        Assert.Null(Find("UnlockPanel"));
        GlobalVariables.showWordLock = true;
        // Load2 reads the file back, proving the unlock was saved.
        GlobalVariables.Load2();
        Assert.False(GlobalVariables.showWordLock);

        Host.Click("PowerUp1Locked");
        Host.Click("UnlockYes");
        Assert.Equal(0, GlobalVariables.vq);
        GlobalVariables.increaseSpeedLock = true;
        GlobalVariables.Load2();
        Assert.False(GlobalVariables.increaseSpeedLock);
        Assert.Equal(0, GlobalVariables.vq);

        // At 0 VQ the 25000 continue unlock is refused and its lock stays on.
        Host.Click("PowerUp2Locked");
        Host.Click("UnlockYes");
        Assert.True(GlobalVariables.allowContinueLock);
    }

    [Fact]
    public void An_upgrade_costs_15000_adds_15_seconds_and_its_level_survives_a_new_launch()
    {
        GlobalVariables.increaseSpeedLock = false;
        GlobalVariables.vq = 20000;
        OpenPanel();
        Host.Click("Upgrade1");
        Host.Click("UpgradeYes");
        Assert.Equal("Level 2", TextOf("Upgrade1"));
        // 20000 minus 15000 leaves 5000, too little for a second upgrade.
        Assert.Equal(5000, GlobalVariables.vq);
        Host.Click("Upgrade1");
        Host.Click("UpgradeYes");
        Assert.Equal(" You do not have enough VQ to perform this action ", TextOf("UpgradeMessage"));
        Host.Click("UpgradeNo");
        Assert.Null(Find("UpgradePanel"));

        Relaunch();
        Load("Menu");
        // After relaunch the menu reloads the saves: level 2, speed time 45, which is 15 over its
        // launch value, and VQ 5000.
        Assert.Equal((2, 45, 5000), (GlobalVariables.u1, GlobalVariables.increaseSpeedTime, GlobalVariables.vq));
    }

    [Fact]
    public void Unpaid_purchases_change_nothing()
    {
        OpenPanel();
        Host.Click("BuyAllPower");
        // Without LetNextPurchaseSucceed the purchase is not paid, so every lock stays on and no
        // VQ is added.
        Assert.All(Locks, Assert.True);
        Assert.True(Find("BuyAllPower").activeSelf);
        Host.Click("PowerUp2Locked");
        Host.Click("UnlockBuyVq");
        Assert.Equal(0, GlobalVariables.vq);
    }

    [Fact]
    public void Paid_purchases_unlock_every_power_or_add_50000_VQ_and_are_saved()
    {
        OpenPanel();
        // This allows only the next purchase, so it is called again before the VQ buy.
        Store.LetNextPurchaseSucceed();
        Host.Click("BuyAllPower");
        Assert.Null(Find("BuyAllPower"));
        for (int n = 1; n <= 8; n++)
        {
            Assert.True(Find("PowerUp" + n).activeSelf);
            Assert.Null(Find("PowerUp" + n + "Locked"));
        }
        Host.Click("Upgrade2");
        Store.LetNextPurchaseSucceed();
        Host.Click("UpgradeBuyVq");
        Assert.Equal(50000, GlobalVariables.vq);

        Relaunch();
        // Relaunch restores launch values, so Load2 alone must bring back the unlocks and the VQ.
        GlobalVariables.Load2();
        Assert.All(Locks, Assert.False);
        Assert.Equal(50000, GlobalVariables.vq);
    }
}
