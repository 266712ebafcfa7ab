/*
 * Checks the game's rules through Play: power moves only in power control mode, unpowered parts
 * ignore commands, weapons wait out a cooldown, a mirrored vehicle reverses, and projectiles spare
 * their own vehicle and vanish on objects without health.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void BudgetMovesOnlyWhenAPartTakesOrGivesPowerAndOnlyInPowerControlMode()
    {
        Play.Start();
        // The second click adds no power, and the right-click on the unpowered front wheel gives
        // none back, so the wheel holds 1 and the budget 2.
        Play.Do("click BackWheel", "click BackWheel", "rclick FrontWheel");
        Assert.Equal(1, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(2, Play.Get<Slider>("PowerControl").value);
        // Space leaves power control mode, so the click and right-click below change neither part
        // nor budget.
        Play.Do("key space", "click FrontWheel", "rclick BackWheel");
        Assert.Equal(0, Play.Get<PoweredObject>("FrontWheel").GetPower());
        Assert.Equal(1, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(2, Play.Get<Slider>("PowerControl").value);
        Play.Get<Text>("PowerControl").text = "";
        // Space again restores the mode and its label, and the budget's spare unit now powers the
        // front wheel.
        Play.Do("key space", "click FrontWheel");
        Assert.Equal("Power Control Mode", Play.Get<Text>("PowerControl").text);
        Assert.Equal(1, Play.Get<PoweredObject>("FrontWheel").GetPower());
    }

    [Fact]
    public void CommandsWhosePartHasNoPowerDoNothing()
    {
        Play.Start();
        Play.KeepEnemies("Frontline", -44);
        Play.Do("click Icon_MOVE_FORWARD", "click Icon_MOVE_BACKWARD", "click Icon_FIRE_CANNON", "click Icon_FIRE_ROCKET", "click Icon_FIRE_MACHINEGUN", "wait 0.5");
        Assert.Equal(-50f, Play.Position("Player").x);
        Assert.Equal(0, Play.Count("Shell(Clone)") + Play.Count("Rocket(Clone)") + Play.Count("GunBullet(Clone)"));
    }

    [Fact]
    public void WeaponsStillCoolingDownDoNotFire()
    {
        Play.Start();
        // With no x given, every enemy is destroyed, so the shells find no target and stay in the
        // scene to be counted.
        Play.KeepEnemies("Frontline");
        Play.Do("click CannonPosition", "click RocketPosition", "call CannonPosition AddCommand", "call RocketPosition AddCommand", "wait 0.3");
        Assert.Null(GameObject.Find("RocketSprite"));
        // The commands sent at 0.3 s fire nothing, so at 1.8 s there is still one shell and one
        // trail.
        Play.Do("call CannonPosition AddCommand", "call RocketPosition AddCommand", "wait 1.5");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
        Assert.Equal(1, Play.Count("Trail"));
        Play.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("RocketSprite"));
        Play.Do("call CannonPosition AddCommand", "call RocketPosition AddCommand");
        Assert.Equal(2, Play.Count("Shell(Clone)"));
        Assert.Equal(2, Play.Count("Trail"));
    }

    [Fact]
    public void MirroredVehicleDrivesAndFiresTheOtherWay()
    {
        Play.Start();
        GameObject.Find("Player").transform.localScale = new Vector3(-1, 1, 1);
        Play.Do("click BackWheel", "click CannonPosition", "call BackWheel AddCommand", "call CannonPosition AddCommand", "wait 0.5");
        Assert.True(Play.Position("Player").x < -50.5f);
        // With x scale -1 the vehicle drives left of -50, and the shell leaves at 210 degrees,
        // which is 180 plus 30.
        Assert.Equal(210f, GameObject.Find("Shell(Clone)").transform.rotation.eulerAngles.z, 1f);
    }

    [Fact]
    public void BulletsNeverHurtTheirOwnVehicle()
    {
        Play.Start();
        Play.KeepEnemies("Frontline", -20);
        Play.Do("click CannonPosition", "click RocketPosition", "call CannonPosition AddCommand", "call RocketPosition AddCommand", "wait 0.1");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
        Assert.Equal(1, Play.Count("Rocket(Clone)"));
        // After 0.1 s both projectiles still exist next to the vehicle, yet the player keeps all
        // 500 health.
        Assert.Equal(500, Play.Get<HealthScript>("Player").GetHealth());
    }

    [Fact]
    public void BulletsThatHitAnObjectWithoutHealthVanish()
    {
        Play.Start();
        Play.KeepEnemies("Frontline", -35);
        GameObject wall = new GameObject("Wall") { layer = TestingScene.Enemy };
        // The wall's 1 by 4 box is centred at y 2, so it spans y 0 to 4 at x -46.
        wall.transform.position = new Vector3(-46, 2);
        wall.AddComponent<Collider2D>().size = new Vector2(1, 4);
        Play.Do("click CannonPosition", "click RocketPosition", "click Turret", "call CannonPosition AddCommand", "call RocketPosition AddCommand", "wait 0.5");
        Assert.Equal(0, Play.Count("Shell(Clone)") + Play.Count("Rocket(Clone)") + Play.Count("TurretBullet(Clone)"));
    }
}
