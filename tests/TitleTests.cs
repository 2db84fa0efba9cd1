/*
 * xUnit checks of the title scene, stepped by Game's frame helpers at 0.02 s a frame: the blinking
 * title, and the space key's countdown into the battle.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void TitleBlinks()
    {
        Game.Load(0);
        var title = Game.Find<Text>("Title");
        // 45 frames are 0.9 s; the 40 after them bring the total to 1.7 s.
        Game.Frames(45);
        Assert.Equal("Press Space to start", title.text);
        Game.Frames(40);
        Assert.Equal("", title.text);
    }

    [Fact]
    public void SpaceCountsDownToFightThenLoadsTheBattle()
    {
        Game.Load(0);
        var countdown = Game.Find<Text>("Countdown");
        Game.Frames(1, "space");
        var shown = new List<string> { countdown.text };
        for (int frame = 0; frame < 200 && countdown.text != "FIGHT!"; frame++)
        {
            Game.Frames(1);
            if (countdown.text != shown[^1]) shown.Add(countdown.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "FIGHT!" }, shown);
        Game.Press("space");
        Assert.Equal("Contdown", Game.Sounds());
        // Right after the press the scene is still the title; the battle is active 60 frames, 1.2
        // s, later.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Game.Frames(60);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
