/*
 * Plays the example's scene through Play, checking power, driving, weapons, health, camera, menus,
 * the programmed head and enemy spawning by object names, positions and slider values. Each test
 * begins with Play.Start, which seeds Random with 1 and rebuilds the scene, so the values repeat
 * from run to run. Play.Do feeds typed lines such as click, call and wait to the program, and the
 * waits let time pass before each check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    [Fact]
    public void PowerBudgetGivesAndTakesBackPower()
    {
        Play.Start();
        Play.Do("click BackWheel");
        // One click gives the wheel one unit of power; its slider reads 100 per unit, and the
        // budget slider drops to 2.
        Assert.Equal(1, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(100, Play.Get<Slider>("BackWheel").value);
        Assert.Equal(2, Play.Get<Slider>("PowerControl").value);
        // After the upgrade, a second click lifts the wheel to 2 units and its slider maximum to
        // 200; the right-click on the unpowered cannon gives nothing back, so the budget ends at
        // 1.
        Play.Do("call BackWheel Upgrade", "click BackWheel", "rclick CannonPosition");
        Assert.Equal(2, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(200, Play.Get<Slider>("BackWheel").maxValue);
        Assert.Equal(1, Play.Get<Slider>("PowerControl").value);
        Play.Do("rclick BackWheel");
        Assert.Equal(1, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(2, Play.Get<Slider>("PowerControl").value);
    }

    [Fact]
    public void PoweredWheelPartDrivesTheVehicle()
    {
        Play.Start();
        Play.Do("click DriveWheel", "wait 1");
        // The vehicle starts at x -50, so one second of drive covers about 10 units, and the wheel
        // stays one unit below the body.
        Assert.Equal(-40f, Play.Position("Player").x, 0.3f);
        Assert.Equal(Play.Position("Player") + new Vector3(0, -1), Play.Position("DriveWheel"));
    }

    [Fact]
    public void MoveCommandsBuildSpeedAndStop()
    {
        Play.Start();
        Play.Do("click BackWheel", "call BackWheel AddCommand", "wait 1");
        // Through a command, the same second covers only about 4 units from -50.
        Assert.Equal(-46f, Play.Position("Player").x, 0.15f);
        // The short wait lets the stop act; the unchanged position 0.5 s later shows the velocity
        // is zero, not just lower.
        Play.Do("click Icon_STOP_MOVING", "wait 0.02");
        float stopped = Play.Position("Player").x;
        Play.Do("wait 0.5");
        Assert.Equal(stopped, Play.Position("Player").x);
    }

    [Fact]
    public void CannonFiresAnArcingShellThatHurtsWhatItHits()
    {
        Play.Start();
        GameObject enemy = Play.KeepEnemies("Frontline", -35)[0];
        Play.Do("click CannonPosition", "call CannonPosition AddCommand");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
        // The shell starts tilted 30 degrees about z, and one firing effect is spawned with it.
        Assert.Equal(30f, GameObject.Find("Shell(Clone)").transform.rotation.eulerAngles.z);
        Assert.Equal(1, Play.Count("FiringEffect(Clone)"));
        Play.Do("wait 3");
        Assert.Equal(10, enemy.GetComponent<HealthScript>().GetHealth());
        Assert.Equal(0, Play.Count("Shell(Clone)"));
    }

    [Fact]
    public void MachineGunFiresAtTheSensedEnemyForItsBlock()
    {
        Play.Start();
        GameObject enemy = Play.KeepEnemies("Frontline", -44)[0];
        Play.Do("click Gun", "call Gun AddCommand");
        Assert.Equal(1, Play.Count("GunBullet(Clone)"));
        Play.Do("wait 0.1");
        // 352.4 degrees is 7.6 below the horizontal, so the gun has turned toward the enemy at
        // -44.
        Assert.Equal(352.4f, GameObject.Find("Gun").transform.rotation.eulerAngles.z, 0.1f);
        Play.Do("wait 3");
        Assert.Equal(10, enemy.GetComponent<HealthScript>().GetHealth());
        Assert.Equal(0, Play.Count("GunBullet(Clone)"));
    }

    [Fact]
    public void PlayerHealthShowsOnItsSliderAndZeroLoses()
    {
        Play.Start();
        HealthScript health = Play.Get<HealthScript>("Player");
        health.TakeDamage(100);
        health.Heal(30);
        Play.Do("wait 0.02");
        // The player starts at 500 health: 500 - 100 + 30 = 430, which the slider shows after one
        // short wait.
        Assert.Equal(430, Play.Get<Slider>("Player").value);
        // The remaining 430 brings health to 0, which destroys the player and requests the lose
        // scene.
        health.TakeDamage(430);
        Play.Do("wait 0.02");
        Assert.Null(GameObject.Find("Player"));
        Assert.Equal("LoseScene", SceneManager.requestedScene);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Play.Start();
        Play.Do("click DriveWheel", "wait 0.5");
        // The camera keeps an offset of 8 along x and -10 along z from the player while it moves.
        Assert.Equal(Play.Position("Player") + new Vector3(8, 0, -10), Play.Position("MainCamera"));
    }

    [Fact]
    public void MenuButtonsLoadScenesAndQuit()
    {
        Play.Start();
        Play.Do("call Menu Instructions");
        Assert.Equal("Instructions", SceneManager.requestedScene);
        Play.Do("call Menu MainMenu");
        Assert.Equal("Menu", SceneManager.requestedScene);
        Play.Do("call Menu StartGame");
        Assert.Equal("Testing", SceneManager.requestedScene);
        Play.Do("call Menu ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void FiringEffectIsRemovedAtItsAnimationEnd()
    {
        Play.Start();
        Play.Do("click CannonPosition", "call CannonPosition AddCommand", "call FiringEffect(Clone) AnimEnd");
        Assert.Equal(0, Play.Count("FiringEffect(Clone)"));
    }

    [Fact]
    public void ProgrammedHeadRunsOneCommandATickUntilNone()
    {
        Play.Start(programmed: true);
        // The parts are powered before the text is set; the first command shows within 0.5 s and
        // the second between 0.5 and 1.1 s.
        Play.Do("click BackWheel", "click CannonPosition", "call Player SetCommandText 1:4:0:", "wait 0.5");
        Assert.True(Play.Position("Player").x > -49.5f);
        Assert.Equal(0, Play.Count("Shell(Clone)"));
        Play.Do("wait 0.6");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
        Assert.True(Play.Get<HeadControl>("Player").IsExecuting());
        Play.Do("wait 1");
        float stopped = Play.Position("Player").x;
        Play.Do("wait 0.5");
        // By 2.1 s the vehicle has stopped and the head no longer reports that it is executing.
        Assert.Equal(stopped, Play.Position("Player").x);
        Assert.False(Play.Get<HeadControl>("Player").IsExecuting());
    }

    [Fact]
    public void HeadShowsItsNameUnderIt()
    {
        Play.Start();
        Play.Do("click DriveWheel", "wait 0.5");
        Assert.Equal("Player", Play.Get<TextMesh>("NameLabel(Clone)").text);
        Assert.Equal(Play.Position("Player") + Vector3.down * 2, Play.Position("NameLabel(Clone)"));
    }

    [Fact]
    public void CommandIconClickRunsOnTheNextPhysicsStep()
    {
        Play.Start();
        Play.Do("click CannonPosition", "click Icon_FIRE_CANNON");
        // No shell exists right after the click; one appears only after the following short wait.
        Assert.Equal(0, Play.Count("Shell(Clone)"));
        Play.Do("wait 0.02");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
    }

    [Fact]
    public void RocketFallsOnTheSensedEnemyAndHurtsIt()
    {
        Play.Start();
        GameObject enemy = Play.KeepEnemies("Frontline", -40)[0];
        Play.Do("click RocketPosition", "call RocketPosition AddCommand", "wait 1");
        // Within one second the rocket reaches the enemy at -40, cuts its health to 5 and is
        // removed, while its trail lasts under two more seconds.
        Assert.Equal(5, enemy.GetComponent<HealthScript>().GetHealth());
        Assert.Equal(0, Play.Count("Rocket(Clone)"));
        Assert.Equal(1, Play.Count("Trail"));
        Play.Do("wait 2");
        Assert.Equal(0, Play.Count("Trail"));
    }

    [Fact]
    public void TurretKillsItsTargetThenTheNearestLivingEnemy()
    {
        Play.Start();
        // With the enemy at 0 destroyed, the turret kills those at -42 and -40 first, choosing the
        // nearer living one, and the enemy at -20 still has 30 health.
        GameObject[] enemies = Play.KeepEnemies("Frontline", -42, -20, 0, -40);
        Object.Destroy(enemies[2]);
        Play.Do("click Turret", "wait 6");
        Assert.True(enemies[0] == null);
        Assert.True(enemies[3] == null);
        Assert.Equal(30, enemies[1].GetComponent<HealthScript>().GetHealth());
    }

    [Fact]
    public void RangerShootsThePlayerInRange()
    {
        Play.Start();
        Play.KeepEnemies("Ranger", -35);
        Play.Do("wait 4");
        // Over four seconds the ranger at -35 takes 10 of the player's 500 health.
        Assert.Equal(490, Play.Get<HealthScript>("Player").GetHealth());
    }

    [Fact]
    public void EnemyTouchingThePlayerCostsItsDamageAndIsRemoved()
    {
        Play.Start();
        Play.KeepEnemies("Frontline", -48);
        Play.Do("wait 0.1");
        // The enemy at -48 overlaps the player within 0.1 s, which costs 100 of the 500 health and
        // removes the enemy.
        Assert.Equal(400, Play.Get<HealthScript>("Player").GetHealth());
        Assert.Equal(0, Play.Count("Frontline(Clone)"));
    }

    [Fact]
    public void ScoreCountsSecondsAndMoreEnemiesCome()
    {
        Play.Start();
        int spawned = Play.Enemies.Count;
        float scout = Play.Position("Scout").x;
        Play.Do("wait 3");
        // The score shows whole seconds, and the scout moves 150 left in 3 s, which is 50 per
        // second.
        Assert.Equal("3", Play.Get<Text>("EnemyControlObject").text);
        Assert.Equal(scout - 150, Play.Position("Scout").x, 0.01f);
        Play.Do("wait 20");
        // After 20 more seconds exactly one new enemy sits at index spawned, near x 45.
        Assert.Equal(spawned + 1, Play.Enemies.Count);
        Assert.Equal(45, Play.Enemies[spawned].transform.position.x, 5f);
    }
}
