using System.Linq;
using UnityEngine;
using Xunit;

public class StoryStageTests : Play
{
    [Fact]
    public void A_stage_is_spelt_in_order_and_scored_in_VQ()
    {
        GamePlay.level = 1;
        GamePlay.stage = 1;
        Load("Level1");
        var gp = Player.GetComponent<GamePlay>();
        Assert.Equal(3, gp.word.Length);
        Host.Wait(10);
        foreach (char c in gp.word) Host.Touch(c + "(Clone)", 2);
        Host.Wait(1.1f);

        Assert.True(Find("StageMenu").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Completion Bonus : 5000", TextOf("StageCompleted"));
        Assert.Equal("Time Bonus : 5000", TextOf("TimeBonus"));
        Assert.Equal(" Air Bonus :600", TextOf("AirBonus"));
        Assert.Equal(" Penalty : -0", TextOf("Penalty"));
        int distance = Scoring.totalDistance;
        int final = 5000 + 5000 + (2000 - distance) + 600;
        Assert.Equal(" Final Score :" + final, TextOf("FinalScore"));
        Assert.Equal(" VQ :" + final / 2, TextOf("StageVq"));
        Assert.Equal(final / 2, GlobalVariables.vq);
        Assert.Equal(6, GlobalVariables.stage);
    }
}
