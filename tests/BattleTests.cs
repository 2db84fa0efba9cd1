/*
 * xUnit checks of the battle scene, driven through Game's frame helpers. Each test loads scene 1,
 * holds keys by name for counted frames of 0.02 s, and reads the objects the host built by their
 * names. Some tests write PlayerHealthScript's pools or health directly to reach a case quickly.
 * Expected numbers follow from the fixed frame time; for example, 50 frames are one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    static PlayerHealthScript Health() => Object.FindObjectOfType<PlayerHealthScript>();

    [Fact]
    public void KeysTurnBothCannonObjectsOfEachPlayer()
    {
        Game.Load(1);
        Game.Frames(10, "w", "up");
        // 0.342 is sin 20°, so ten frames of w or up raised each cannon's forward 20° above
        // horizontal.
        Assert.Equal(0.342, Game.Find<Transform>("Player1Cannon").forward.y, 3);
        Assert.Equal(0.342, Game.Find<Transform>("Player2Cannon").forward.y, 3);
        // 0.174 is sin 10°, the z part of a quaternion for a 20° turn about z; player two's sprite
        // turns the opposite way.
        Assert.Equal(0.174, Game.Find<Transform>("Player1CannonSprite").rotation.z, 3);
        Assert.Equal(-0.174, Game.Find<Transform>("Player2CannonSprite").rotation.z, 3);
        Game.Frames(10, "s", "down");
        Assert.Equal(0, Game.Find<Transform>("Player1Cannon").forward.y, 3);
        Assert.Equal(0, Game.Find<Transform>("Player2Cannon").forward.y, 3);
        Assert.Equal(0, Game.Find<Transform>("Player1CannonSprite").rotation.z, 3);
        Assert.Equal(0, Game.Find<Transform>("Player2CannonSprite").rotation.z, 3);
    }

    [Fact]
    public void HoldingChargesAndReleaseFiresAlongTheCannon()
    {
        Game.Load(1);
        // 26 frames are 0.52 s, just past the cannons' half-second wait.
        Game.Frames(26);
        var aimTwo = Game.Find<Slider>("AimPlayerTwoSlider");
        Game.Frames(10, "Fire2");
        var charge = aimTwo.value;
        // A frame without the button is the release that fires.
        Game.Frames(1);
        // At level aim, player two's forward is (-1, 0, 0), so the shell's x speed is the charge,
        // negated.
        Assert.Equal(-charge, Game.Find<Rigidbody2D>("PlayerTwoShell(Clone)").velocity.x, 3);
        Assert.Equal(15, aimTwo.value);
        Assert.Equal("shellShot", Game.Sounds());

        var aim = Game.Find<Slider>("AimSlider");
        var swing = new List<float>();
        // With Fire1 held for 40 frames, the charge climbs to about 30 and then falls back to
        // about 15 while still held.
        for (int frame = 0; frame < 40; frame++)
        {
            Game.Frames(1, "Fire1");
            swing.Add(aim.value);
        }
        Assert.InRange(swing.Max(), 30, 31.5f);
        Assert.InRange(swing.Skip(swing.IndexOf(swing.Max())).Min(), 13.5f, 15);
        charge = aim.value;
        Game.Frames(1);
        Assert.Equal(charge, Game.Find<Rigidbody2D>("Shell(Clone)").velocity.x, 3);
        // Right after a shot, 20 frames of holding leave the slider at 15; only the next 10 raise
        // it.
        Game.Frames(20, "Fire1");
        Assert.Equal(15, aim.value);
        Game.Frames(10, "Fire1");
        Assert.True(aim.value > 15);
    }

    [Fact]
    public void ShellsDamageTheOtherCastleOrFallOnTheFloor()
    {
        Game.Load(1);
        var health = Health();
        Game.Shoot("w", 4, "Fire1", 10);
        // One full shot takes currentHealth from its starting 200 to 180, and the shell clone is
        // gone after the hit.
        Assert.Equal(180, health.currentHealth);
        Assert.Equal(180, Game.Find<Slider>("HealthSlider").value);
        Assert.Equal("shellShot castleHit", Game.Sounds());
        Assert.Null(GameObject.Find("Shell(Clone)"));
        Game.Shoot("up", 4, "Fire2", 10);
        Assert.Equal(180, health.playerTwoCurrentHealth);
        Assert.Equal(180, Game.Find<Slider>("PlayerTwoHealthSlider").value);
        Assert.Equal("shellShot castleHit", Game.Sounds());
        Assert.Null(GameObject.Find("PlayerTwoShell(Clone)"));

        // Aimed down with one frame of charge, the shell lands on the floor: it plays the
        // collision sound, deals no damage, and is gone within 50 more frames.
        Game.Shoot("s", 4, "Fire1", 1);
        Assert.Equal(0, Game.Find<ShellScript>("Shell(Clone)").rotateSpeed);
        Assert.Equal("shellShot collision", Game.Sounds());
        Assert.Equal(180, health.currentHealth);
        Game.Frames(50);
        Assert.Null(GameObject.Find("Shell(Clone)"));
    }

    [Fact]
    public void PoolsRiseThreeASecondUpTo500()
    {
        Game.Load(1);
        var health = Health();
        Game.Frames(50);
        Assert.Equal("253", Game.Find<Text>("Player1Points").text);
        Assert.Equal("253", Game.Find<Text>("Player2Points").text);
        // Pools set just below 500 end within 0.1 of 500 after another second.
        health.count1 = health.count2 = 499.99f;
        Game.Frames(50);
        Assert.InRange(health.count1, 500, 500.1f);
        Assert.InRange(health.count2, 500, 500.1f);
    }

    [Fact]
    public void HealSpends300ForThirtyHealth()
    {
        Game.Load(1);
        var health = Health();
        // With the starting pools a heal does nothing. With 310 it costs 300, leaving 10 plus
        // whatever the pools gain during the two frames.
        Game.Press("q", "1");
        Assert.Equal(200, health.currentHealth);
        Assert.Equal(200, health.playerTwoCurrentHealth);
        health.count1 = health.count2 = 310;
        Game.Press("q", "1");
        Assert.Equal(230, health.currentHealth);
        Assert.Equal(230, Game.Find<Slider>("HealthSlider").value);
        Assert.InRange(health.count1, 10, 10.2f);
        Assert.Equal(230, health.playerTwoCurrentHealth);
        Assert.Equal(230, Game.Find<Slider>("PlayerTwoHealthSlider").value);
        Assert.InRange(health.count2, 10, 10.2f);
    }

    [Fact]
    public void BoostSpends300AndTheNextShellDealsFiveMore()
    {
        Game.Load(1);
        var health = Health();
        health.count1 = health.count2 = 310;
        // After a boost, each player's next hit deals 25, so 200 drops to 175.
        Game.Press("e", "0");
        Assert.InRange(health.count1, 10, 10.2f);
        Assert.InRange(health.count2, 10, 10.2f);
        Game.Shoot("w", 4, "Fire1", 10);
        Game.Shoot("up", 4, "Fire2", 10);
        Assert.Equal(175, health.currentHealth);
        Assert.Equal(175, health.playerTwoCurrentHealth);
    }

    [Fact]
    public void ZeroHealthWinsStopsTheCannonsAndSpaceRestarts()
    {
        Game.Load(1);
        var health = Health();
        // With health at 20, one ordinary 20-point hit ends the battle.
        health.currentHealth = 20;
        Game.Shoot("w", 4, "Fire1", 10);
        Assert.Equal("Player 1 is Wiener!", Game.Find<Text>("Victory").text);
        Assert.Equal("Press Space to continue", Game.Find<Text>("SpaceToContinue").text);
        Assert.Equal("reset", Game.Find<SpriteRenderer>("Reset").sprite.name);
        Game.Shoot("up", 4, "Fire2", 10);
        // Once the battle is won, player two's fire makes no shell.
        Assert.Null(GameObject.Find("PlayerTwoShell(Clone)"));

        Game.Press("space");
        // Space builds the battle anew, so the health script must be found again.
        health = Health();
        Assert.Equal(200, health.currentHealth);
        health.playerTwoCurrentHealth = 20;
        Game.Shoot("up", 4, "Fire2", 10);
        Assert.Equal("Player 2 is Wiener!", Game.Find<Text>("Victory").text);
    }

    [Fact]
    public void CounterAndAmmoShowOnTheirOwnParts()
    {
        Game.Load(1);
        Game.Frames(50);
        Assert.Equal("253", Game.Find<Text>("Points").text);
        Assert.Equal("0", Game.Find<Text>("PointsClass").text);
        Assert.Equal("ammus3", Game.Find<SpriteRenderer>("Ammo").sprite.name);
        Assert.Equal(20, Game.Find<vaihto>("Ammo").damage);
        Assert.Equal("ammus6", Game.Find<SpriteRenderer>("AmmoPlayerTwo").sprite.name);
        Assert.Equal(35, Game.Find<Vaihto2>("AmmoPlayerTwo").damage);
    }
}
