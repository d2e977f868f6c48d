// The engine's part: the menu scene (0) and the level scene (1), built in code from the scripts in
// src/ with the values an inspector would set. Art is left out: objects are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Scene indexes map to builder methods; this runs before the first Engine.LoadScene, as
    /// Program does.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders[0] = Menu;
        SceneManager.builders[1] = Level;
    }

    static void Menu()
    {
        new GameObject("GameMenu", typeof(GameMenu));
        var zero = new GameObject("ZeroPlay", typeof(ZeroPlay)).GetComponent<ZeroPlay>();
        zero.OperationTipPanel = Panel("OperationTipPanel");
        zero.paotajiemian = Panel("paotajiemian");
        zero.shenglitiaojian = Panel("shenglitiaojian");
        zero.TrainingPanel = Panel("TrainingPanel");
        zero.RecordPanel = Panel("RecordPanel");
    }

    static void Level()
    {
        // Pitched 60 degrees down from (0, 60, -35), the view center meets the ground 60 / tan 60
        // = 34.6 units ahead, at about z = -0.4, so the tiles around the origin sit mid-screen.
        // The MainCamera tag is what Camera.main looks for.
        var camera = Make("Main Camera", null, new Vector3(0, 60, -35), typeof(Camera), typeof(CameraGo));
        camera.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(60, 0, 0);
        camera.GetComponent<CameraGo>().speed = 20;
        new GameObject("EventSystem", typeof(EventSystem));
        // Prefabs wait here, inactive, until they are instantiated.
        var prefabs = new GameObject("Prefabs").transform;
        // An inactive parent hides the prefabs from GameObject.Find. Each prefab keeps its own
        // activeSelf true, and Instantiate clones it with no parent, so clones come out active.
        prefabs.gameObject.SetActive(false);
        var explosion = Make("Explosion", prefabs, default);

        // The path: point 0 once from the spawn, then the square 1 to 4 again and again.
        var path = new GameObject("Waypoints", typeof(Waypoints)).transform;
        foreach (var (x, z) in new[] { (-28, -28), (20, -20), (20, 20), (-20, 20), (-20, -20) })
            Make("Waypoint", path, new Vector3(x, 0, z));

        // Tiles 1 to 9 from the top left, 8 units apart, inside the path.
        var buildEffect = Make("BuildEffect", prefabs, default);
        var tiles = new MapCube[9];
        for (int i = 0; i < tiles.Length; i++)
        {
            // Column i % 3 and row i / 3 give x -8, 0, 8 and z 8, 0, -8. MapCube1 (i = 0) is at
            // (-8, 0, 8), MapCube5 at the origin and MapCube9 at (8, 0, -8); the outer edges at 11
            // stay inside the path square at 20.
            var tile = Make("MapCube" + (i + 1), null, new Vector3(i % 3 * 8 - 8, 0, 8 - i / 3 * 8), typeof(BoxCollider), typeof(Renderer), typeof(MapCube));
            // The layer is found by name, so a mask built from the name MapCube matches these
            // tiles.
            tile.layer = LayerMask.NameToLayer("MapCube");
            // Centered 0.5 below, the 1-high box spans y -1 to 0, so its top face lies at ground
            // level; 6 wide on an 8-unit grid leaves a 2-unit gap between tiles.
            tile.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
            tile.GetComponent<BoxCollider>().size = new Vector3(6, 1, 6);
            tiles[i] = tile.GetComponent<MapCube>();
            tiles[i].effctsPrefab = buildEffect;
        }

        var build = new GameObject("BuildManager", typeof(BuildManager)).GetComponent<BuildManager>();
        build.laserTurretDate = Turrets(prefabs, explosion, "Laser", 100);
        build.missileTurretDate = Turrets(prefabs, explosion, "Missile", 80);
        build.standerTurretDate = Turrets(prefabs, explosion, "Stand", 50);
        build.FuTouTurretDate = Turrets(prefabs, explosion, "FuTou", 120);
        build.moneyText = Label("MoneyText", null, "￥200");
        // The Animators here and below record SetTrigger calls, which Show prints and clears.
        build.moneyAnimator = build.moneyText.gameObject.AddComponent<Animator>();
        // The upgrade button and labels are children of this hidden canvas, so they stay inactive
        // in hierarchy until it is shown.
        build.upgradeCanvas = Panel("UpgradeCanvas");
        build.upgradeCanvas.AddComponent<Animator>();
        var upgradeUI = build.upgradeCanvas.transform;
        build.upgradeButton = Make("UpgradeButton", upgradeUI, default, typeof(Button)).GetComponent<Button>();
        build.selectedMapCubeMoney = Label("UpgradePrice", upgradeUI);
        build.selectedMapCubeGOMoney = Label("SellPrice", upgradeUI);
        build.paotashuxing = Label("Stats", upgradeUI);
        build.xiajishuxing = Label("NextStats", upgradeUI);
        // BuildManager.Update reads the selected tile and its data every frame, before any click.
        build.selectedMapCube = tiles[0];
        tiles[0].turretData = build.standerTurretDate;

        var enemy = Make("Enemy", prefabs, default, typeof(SphereCollider), typeof(Enemy));
        enemy.tag = "Enemy";
        enemy.GetComponent<SphereCollider>().radius = 1;
        var enemyScript = enemy.GetComponent<Enemy>();
        enemyScript.enemyMoney = 10;
        enemyScript.enemyExplosionEffect = explosion;
        // The HP bar and its text are children of the enemy, so each clone carries its own, and
        // Instantiate points the clone's fields at those copies.
        enemyScript.hpSlider = Make("HpSlider", enemy.transform, new Vector3(0, 2, 0), typeof(Slider)).GetComponent<Slider>();
        enemyScript.hpEnemyText = Label("HpText", enemy.transform);

        var spawner = Make("EnemySpawner", null, default, typeof(AudioSource), typeof(EnemySpawner)).GetComponent<EnemySpawner>();
        // The spawn point is 7 units left of waypoint 0 at (-28, -28), so the first leg runs along
        // z = -28.
        spawner.START = Make("START", spawner.transform, new Vector3(-35, 0, -28)).transform;
        // Three waves of 5, 10 and 90 make 105 enemies, all from the one prefab.
        spawner.waves = new[]
        {
            new Wave { enemyPrefab = enemy, count = 5, rate = 1 },
            new Wave { enemyPrefab = enemy, count = 10, rate = 0.5f },
            new Wave { enemyPrefab = enemy, count = 90, rate = 0.1f },
        };
        spawner.waveRate = 3;
        spawner.overTimes = 120;
        spawner.enemytext = Label("EnemyText");
        spawner.enemyCanAnimator = spawner.enemytext.gameObject.AddComponent<Animator>();
        spawner.timetext = Label("TimeText");
        spawner.dangqianboshuText = Label("WaveText");
        spawner.enemyNumber = Panel("EnemyNumberPanel");
        spawner.goEnemyTime = Panel("GoEnemyTimePanel");
        spawner.overTime = Panel("OverTimePanel");
        spawner.overTimes1 = Panel("CountdownPanel");
        spawner.overTimeText = Label("OverTimeText", spawner.overTimes1.transform);

        var manager = new GameObject("GameManager", typeof(GameManager)).GetComponent<GameManager>();
        manager.endPanel = Panel("EndPanel");
        manager.endText = Label("EndText", manager.endPanel.transform);
        new GameObject("ScoreRecord", typeof(ScoreRecord)).GetComponent<ScoreRecord>().zonggongshadiText = Label("ScoreText");
        // The joystick's knob and border in screen points: a radius of 60.
        Make("Joystick", null, new Vector3(100, 100, 0), typeof(RectTransform), typeof(UIjoysticks)).GetComponent<UIjoysticks>().shexiangji = camera;
        Make("border", null, new Vector3(100, 160, 0), typeof(RectTransform));
        new GameObject("Music", typeof(AudioSource), typeof(Music));
    }

    // One turret type: a prefab, with its bullet, for each level 0 to 9, and the TurretDate fields
    // of each level set by name as the inspector sets them.
    static TurretDate Turrets(Transform prefabs, GameObject explosion, string tag, int cost)
    {
        var data = new TurretDate();
        // Damage is 20 + 10 × level and range is 14 + level, so level 0 has 20 and 14, and level 9
        // has 110 and 23.
        for (int level = 0; level <= 9; level++)
        {
            int damage = 20 + 10 * level, range = 14 + level;
            // Each level gets its own bullet prefab carrying that level's damage; all of them are
            // named Bullet.
            var bullet = Make("Bullet", prefabs, default, typeof(Bullct)).GetComponent<Bullct>();
            bullet.demage = damage;
            bullet.explosionEffectPrefab = explosion;

            var turret = Make(tag + level, prefabs, default, typeof(SphereCollider), typeof(Turret));
            // Missile turrets above level 0 are tagged Missile1 to Missile9; Missile level 0 and
            // the other types keep the plain type tag.
            turret.tag = tag == "Missile" && level > 0 ? tag + level : tag;
            turret.GetComponent<SphereCollider>().isTrigger = true;
            // The trigger sphere's radius is the same range stored in the data.
            turret.GetComponent<SphereCollider>().radius = range;
            var script = turret.GetComponent<Turret>();
            script.bulletPrefab = bullet.gameObject;
            script.head = Make("Head", turret.transform, new Vector3(0, 2, 0)).transform;
            script.Bulletposition = Make("Bulletposition", script.head, new Vector3(0, 0, 1)).transform;
            if (tag == "Stand")
            {
                // Stand turrets get two more bullet positions, 1 unit either side of the center
                // one.
                script.Bulletposition1 = Make("Bulletposition1", script.head, new Vector3(-1, 0, 1)).transform;
                script.Bulletposition2 = Make("Bulletposition2", script.head, new Vector3(1, 0, 1)).transform;
            }
            if (tag == "Laser")
            {
                script.usLaser = true;
                // The laser's rate field takes the level's damage; its line renderer and effect
                // start switched off.
                script.dmageRate = damage;
                script.laserRenderer = turret.AddComponent<LineRenderer>();
                script.laserRenderer.enabled = false;
                script.laserEffect = Make("LaserEffect", turret.transform, default);
                script.laserEffect.SetActive(false);
            }

            // The names must match TurretDate's field spellings exactly, and they differ between
            // level 0, level 1 and levels 2 to 9; GetField returns null for a name that does not
            // exist.
            string[] names = level == 0 ? new[] { "turretPrefab", "cost", "Damage", "Range", "gongjisudu" }
                : level == 1 ? new[] { "turret1UpgradePrefab", "cost1Upgade", "Level1Damage", "Level1Range", "gongjisudu1" }
                : new[] { $"turret{level}UpgeadePrefab", $"cost{level}Upgada", $"Level{level}Damage", $"Level{level}Range", $"gongjisudu{level}" };
            // Upgrade cost is cost / 2 + 10 × level in integer division: Laser (100) costs 60 at
            // level 1 and 140 at level 9, and Stand (50) costs 35 at level 1. Attack speed is the
            // Turret's own attckRateTime, which nothing here sets.
            object[] values = { turret, level == 0 ? cost : cost / 2 + 10 * level, damage, range, script.attckRateTime };
            for (int i = 0; i < names.Length; i++) typeof(TurretDate).GetField(names[i]).SetValue(data, values[i]);
        }
        return data;
    }

    static GameObject Make(string name, Transform parent, Vector3 localPosition, params Type[] components)
    {
        var made = new GameObject(name, components);
        made.transform.SetParent(parent);
        // The parent is set first because SetParent keeps the world position, so localPosition set
        // afterward is relative to the new parent.
        made.transform.localPosition = localPosition;
        return made;
    }

    static GameObject Panel(string name)
    {
        var panel = Make(name, null, default, typeof(Text));
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name, Transform parent = null, string text = "")
    {
        var label = Make(name, parent, default, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }
}
