// The example's part of the engine: builds the game's "Testing" scene as its scene file would,
// with plain objects and no art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class TestingScene
{
    // The project's layers.
    public const int UI = 5, Player = 8, Parts = 9, Enemy = 10, PlayerBullet = 11, EnemyBullet = 12, Rocket = 13, Top = 14;

    static GameObject Make(string name, Vector3 position, Transform parent = null, int layer = 0, float width = 0, float height = 0, bool trigger = false)
    {
        GameObject gameObject = new GameObject(name) { layer = layer };
        gameObject.transform.parent = parent;
        gameObject.transform.position = position;
        if (width > 0)
        {
            Collider2D collider = gameObject.AddComponent<Collider2D>();
            collider.size = new Vector2(width, height);
            collider.isTrigger = trigger;
        }
        return gameObject;
    }

    static PoweredObject Part(string name, GameObject vehicle, float x, float y, CommandList.Command command)
    {
        GameObject part = Make(name, vehicle.transform.position + new Vector3(x, y), vehicle.transform, Parts, 0.8f, 0.8f);
        part.tag = vehicle.tag;
        PoweredObject power = part.AddComponent<PoweredObject>();
        power.command = command;
        power.Display = part.AddComponent<Slider>();
        return power;
    }

    static T Bullet<T>(string name, int layer, int damage) where T : BaseBullet, new()
    {
        T bullet = Make(name, Vector3.zero, null, layer, 0.4f, 0.4f, true).AddComponent<T>();
        bullet.damage = damage;
        return bullet;
    }

    static GameObject Foe(string name, int health)
    {
        GameObject foe = Make(name, Vector3.zero, null, Enemy, 2, 2, true);
        foe.tag = "Enemy";
        foe.AddComponent<Rigidbody2D>().gravityScale = 0;
        foe.AddComponent<HealthScript>().MaxHealth = health;
        return foe;
    }

    /// <summary>
    /// Builds the scene and runs its first frame. A programmed vehicle runs the command text given
    /// to its head instead of live commands.
    /// </summary>
    public static void Build(bool programmed)
    {
        Engine.Clear();
        int[,] meet = { { Player, Enemy }, { Player, EnemyBullet }, { Player, PlayerBullet }, { Player, Rocket }, { Enemy, PlayerBullet }, { Enemy, Rocket }, { Rocket, Top } };
        for (int a = 0; a < 32; a++)
            for (int b = 0; b < 32; b++)
                Physics2D.IgnoreLayerCollision(a, b);
        for (int i = 0; i < meet.GetLength(0); i++)
            Physics2D.IgnoreLayerCollision(meet[i, 0], meet[i, 1], false);

        GameObject player = Make("Player", new Vector3(-50, 1), null, Player, 3, 2);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        player.AddComponent<HealthScript>().MaxHealth = 500;
        player.AddComponent<PlayerhealthScript>().display = player.AddComponent<Slider>();
        HeadControl head = player.AddComponent<HeadControl>();
        head.realtimeExecute = !programmed;
        head.playerNamePrefab = Engine.MakePrefab(Make("NameLabel", Vector3.zero)).AddComponent<TextMesh>();
        player.AddComponent<CommandList>().list = new List<CommandList.Command>();

        Movement movement = player.AddComponent<Movement>();
        movement.frontwheel = Part("FrontWheel", player, 1.5f, -1, CommandList.Command.MOVE_BACKWARD).gameObject;
        movement.backwheel = Part("BackWheel", player, -1.5f, -1, CommandList.Command.MOVE_FORWARD).gameObject;

        Cannon cannon = player.AddComponent<Cannon>();
        cannon.firingPosition = Part("CannonPosition", player, 1.5f, 1, CommandList.Command.FIRE_CANNON).gameObject;
        cannon.firingPosition.transform.rotation = Quaternion.Euler(0, 0, 30);
        cannon.bulletPrefab = Engine.MakePrefab(Bullet<CannonBullet>("Shell", PlayerBullet, 20).gameObject).transform;
        cannon.firingEffectPrefab = Engine.MakePrefab(Make("FiringEffect", Vector3.zero)).AddComponent<Effect>().transform;

        Rocket rocket = player.AddComponent<Rocket>();
        rocket.rocketPosition = Part("RocketPosition", player, 0, 1, CommandList.Command.FIRE_ROCKET).transform;
        rocket.rocketSprite = Make("RocketSprite", rocket.rocketPosition.position, rocket.rocketPosition).transform;
        rocket.senseMask = 1 << Enemy;
        RocketBullet rocketBullet = Bullet<RocketBullet>("Rocket", Rocket, 25);
        rocketBullet.particleObject = Make("Trail", new Vector3(-0.5f, 0), rocketBullet.transform).transform;
        rocket.bulletPrefab = Engine.MakePrefab(rocketBullet.gameObject).transform;

        MachineGun gun = player.AddComponent<MachineGun>();
        gun.gunObject = Part("Gun", player, -1.5f, 1, CommandList.Command.FIRE_MACHINEGUN).gameObject;
        gun.firingPostition = gun.gunObject.transform;
        gun.senseMask = 1 << Enemy;
        gun.bulletPrefab = Engine.MakePrefab(Bullet<MachineGunBullet>("GunBullet", PlayerBullet, 5).gameObject).transform;

        MovementScript drive = Part("DriveWheel", player, 0, -1, CommandList.Command.NONE).gameObject.AddComponent<MovementScript>();
        drive.transform.parent = null;
        drive.vehicle = player;
        drive.offset = new Vector3(0, -1);
        drive.dir = Direction.FORWARDS;

        MachineGunScript turret = Part("Turret", player, 0, 2.2f, CommandList.Command.NONE).gameObject.AddComponent<MachineGunScript>();
        turret.transform.parent = null;
        turret.vehicle = player;
        turret.offset = new Vector3(0, 2.2f);
        turret.bullet = Engine.MakePrefab(Make("TurretBullet", Vector3.zero, null, PlayerBullet, 0.3f, 0.3f));
        turret.damage = 10;
        turret.range = 20;
        turret.reload = 1;

        GameObject ranger = Foe("Ranger", 20);
        ranger.AddComponent<Ranger>().bullet = Engine.MakePrefab(Make("RangerBullet", Vector3.zero, null, EnemyBullet, 0.3f, 0.3f));
        GameObject frontline = Foe("Frontline", 30);
        frontline.AddComponent<Frontline>();
        GameObject flying = Foe("Flying", 20);
        flying.AddComponent<Flying>();
        EnemyControl enemyControl = Make("EnemyControlObject", Vector3.zero).AddComponent<EnemyControl>();
        enemyControl.enemyPrefabs = new[] { Engine.MakePrefab(frontline), Engine.MakePrefab(flying), Engine.MakePrefab(ranger) };
        enemyControl.player = player.transform;
        enemyControl.scorecounter = enemyControl.gameObject.AddComponent<Text>();

        PowerControlScript powerControl = Make("PowerControl", Vector3.zero).AddComponent<PowerControlScript>();
        powerControl.TotalPowerDisplay = powerControl.gameObject.AddComponent<Slider>();
        powerControl.modeDisplay = powerControl.gameObject.AddComponent<Text>();
        powerControl.modeDisplay.text = "Power Control Mode";

        GameObject camera = Make("MainCamera", new Vector3(-42, 1, -10));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>().player = player;
        camera.AddComponent<ScreenControl>();

        Make("top", new Vector3(0, 3), null, Top, 1000, 0.2f);
        Make("Scout", new Vector3(45, 8)).AddComponent<EnemyScript>();
        Make("Menu", Vector3.zero).AddComponent<SceneManagementScript>();

        List<CommandIcon> icons = new List<CommandIcon>();
        for (CommandList.Command command = CommandList.Command.MOVE_FORWARD; command <= CommandList.Command.FIRE_MACHINEGUN; command++)
        {
            CommandIcon icon = Make("Icon_" + command, new Vector3(-60 + 2 * (int)command, -6), null, UI, 1, 1).AddComponent<CommandIcon>();
            icon.type = command;
            icons.Add(icon);
        }
        Make("GameProgram", Vector3.zero).AddComponent<GameProgram>().icons = icons.ToArray();

        Engine.Step();
    }
}
