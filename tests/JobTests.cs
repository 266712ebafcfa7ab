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
        Assert.Equal(1, Play.Get<PoweredObject>("BackWheel").GetPower());
        Assert.Equal(100, Play.Get<Slider>("BackWheel").value);
        Assert.Equal(2, Play.Get<Slider>("PowerControl").value);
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
        Assert.Equal(-40f, Play.Position("Player").x, 0.3f);
        Assert.Equal(Play.Position("Player") + new Vector3(0, -1), Play.Position("DriveWheel"));
    }

    [Fact]
    public void MoveCommandsBuildSpeedAndStop()
    {
        Play.Start();
        Play.Do("click BackWheel", "call BackWheel AddCommand", "wait 1");
        Assert.Equal(-46f, Play.Position("Player").x, 0.15f);
        Play.Do("click Icon_STOP_MOVING", "wait 0.02");
        float stopped = Play.Position("Player").x;
        Play.Do("wait 0.5");
        Assert.Equal(stopped, Play.Position("Player").x);
    }

    [Fact]
    public void CannonFiresAnArcingShellThatHurtsWhatItHits()
    {
        Play.Start();
        GameObject enemy = Play.OnlyEnemy("Frontline", -35);
        Play.Do("click CannonPosition", "call CannonPosition AddCommand");
        Assert.Equal(1, Play.Count("Shell(Clone)"));
        Assert.Equal(30f, GameObject.Find("Shell(Clone)").transform.rotation.eulerAngles.z);
        Assert.Equal(1, Play.Count("FiringEffect(Clone)"));
        Play.Do("wait 3");
        Assert.Equal(10, enemy.GetComponent<HealthScript>().GetHealth());
        Assert.Equal(0, Play.Count("Shell(Clone)"));
    }
}
