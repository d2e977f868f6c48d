// One test for each thing the game does, then the rules those rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void StartAGameFromTheMenuAndExit()
    {
        EnemySpawner.countEnemyAlive = 7;
        Start();
        Assert.NotNull(Find<BuildManager>());
        Assert.Null(Find<GameMenu>());
        // Start does not touch EnemySpawner.countEnemyAlive itself, and the field is static, so
        // the 7 seeded above proves that loading the level sets the count back to zero.
        Assert.Equal(0, EnemySpawner.countEnemyAlive);

        // The game scene has no GameMenu, as checked above, so the menu scene is loaded again to
        // reach the exit button.
        Menu();
        Find<GameMenu>().OnExitGame();
        Assert.True(Engine.quit);
        // Engine.quit is static and is read by other tests that load the menu without going
        // through Start, so it is cleared here.
        Engine.quit = false;
    }

    [Fact]
    public void MenuPanelsFollowTheirButtons()
    {
        Menu();
        var zero = Find<ZeroPlay>();
        // Each entry pairs a show action and a hide action, names as they stand, with the panel
        // both should switch.
        var pairs = new (System.Action show, System.Action hide, GameObject panel)[]
        {
            (zero.ShowOperationTip, zero.HideOperationTip, zero.OperationTipPanel),
            (zero.ShowTurretPanel, zero.paotajiemianguanbi, zero.paotajiemian),
            (zero.shenglitiaojiankaiqi, zero.shenglitiaojianguanbi, zero.shenglitiaojian),
            (zero.ShowTraining, zero.HideTraining, zero.TrainingPanel),
            (zero.ShowRecord, zero.jiluguanbi, zero.RecordPanel),
        };
        // The pairs run in order on the same menu, so each hide must fully deactivate its panel
        // before the next pair is checked.
        foreach (var (show, hide, panel) in pairs)
        {
            show();
            Assert.True(panel.activeInHierarchy);
            hide();
            Assert.False(panel.activeInHierarchy);
        }
    }

    [Fact]
    public void TheChosenTypeIsBuiltNext()
    {
        // A count of 0 leaves a single wave of no enemies, so nothing spawns while turrets are
        // chosen and built.
        Start(0);
        var build = Find<BuildManager>();
        build.OnLaserSelected(true);
        Assert.Same(build.laserTurretDate, build.selectedTurretDate);
        build.OnMissileSelectted(true);
        // A false call, as a toggle being switched off, must leave the missile selection in place.
        build.OnLaserSelected(false);
        Assert.Same(build.missileTurretDate, build.selectedTurretDate);
        build.OnStanderSelected(true);
        Assert.Same(build.standerTurretDate, build.selectedTurretDate);
        // Passing false here still leads to a FuTou being built, as the tag checked after the
        // click shows.
        build.OnFuTouSelected(false);
        Click(Tile5);
        Assert.Equal("FuTou", build.mapCube.turretGo.tag);
    }

    [Fact]
    public void BuildOnAClickedEmptyTileWithEnoughMoney()
    {
        Start(0);
        var build = Find<BuildManager>();
        build.OnLaserSelected(true);
        // While the pointer is over UI, the click is not treated as a tile click, so no MapCube is
        // recorded.
        EventSystem.current.pointerOverUI = true;
        Click(Tile5);
        Assert.Null(build.mapCube);

        EventSystem.current.pointerOverUI = false;
        Click(Tile5);
        Assert.Equal("Laser", build.mapCube.turretGo.tag);
        Assert.Equal(build.mapCube.transform.position, build.mapCube.turretGo.transform.position);
        // Money goes from 200 to 100, the laser's price that SellPrice shows in the next test.
        Assert.Equal("￥100", Label("MoneyText"));

        // 100 − 1 leaves 99, one short of the laser's price, so the build on Tile9 fails and the
        // money animator gets the flicker trigger.
        build.ChangerMonay(-1);
        Click(Tile9);
        // mapCube now refers to the clicked Tile9 cube, which stays empty.
        Assert.Null(build.mapCube.turretGo);
        Assert.Equal("￥99", Label("MoneyText"));
        Assert.Contains("flicker", build.moneyAnimator.triggers);
    }

    [Fact]
    public void SelectingATurretShowsItsUpgradePanel()
    {
        Start(0);
        var build = Find<BuildManager>();
        var tile = BuildAndSelect(build.OnLaserSelected, Tile9);
        Assert.True(build.upgradeCanvas.activeInHierarchy);
        // The upgrade canvas is moved onto the selected tile.
        Assert.Equal(tile.transform.position, build.upgradeCanvas.transform.position);
        Assert.Equal("↑60", Label("UpgradePrice"));
        Assert.Equal("100", Label("SellPrice"));
        Assert.Equal("当前属性： 攻击：20 范围：14 速度：即时", Label("Stats"));
        Assert.Equal("下级属性： 攻击：30 范围：15 速度：即时", Label("NextStats"));

        // The frame lets the sold turret's destruction land before a stander is built on the same
        // tile.
        build.OnDestoryButtonDown();
        Engine.Frame(Step);
        BuildAndSelect(build.OnStanderSelected, Tile9);
        // Unlike the laser, the stander shows a number for its speed.
        Assert.Equal("当前属性： 攻击：20 范围：14 速度：1", Label("Stats"));
    }

    [Fact]
    public void UpgradeOneLevelPerPressWhileMoneyLasts()
    {
        Start(0);
        var build = Find<BuildManager>();
        var tile = BuildAndSelect(build.OnMissileSelectted, Tile5);
        build.OnUpgradeButtonDown();
        Engine.Frame(Step);
        Assert.Equal(1, tile.UpgradeLevel);
        Assert.Equal("Missile1", tile.turretGo.tag);
        // An upgrade replaces the turret on the tile rather than adding a second one.
        Assert.Single(All<Turret>());
        Assert.Equal("￥70", Label("MoneyText"));
        Assert.DoesNotContain("flicker", build.moneyAnimator.triggers);

        // With ￥70 the first press pays 60 and leaves ￥10; the second press cannot be paid, so the
        // level stays at 2 and the flicker trigger is set.
        build.OnUpgradeButtonDown();
        build.OnUpgradeButtonDown();
        Engine.Frame(Step);
        Assert.Equal(2, tile.UpgradeLevel);
        Assert.Equal("Missile2", tile.turretGo.tag);
        Assert.Equal("￥10", Label("MoneyText"));
        Assert.Contains("flicker", build.moneyAnimator.triggers);
    }

    [Fact]
    public void SellEmptiesTheTileAndRefundsTheLevelPrice()
    {
        Start(0);
        var build = Find<BuildManager>();
        var tile = BuildAndSelect(build.OnStanderSelected, Tile5);
        build.OnUpgradeButtonDown();
        // 200 − 50 for the stander − 35 for level 1 leaves 115.
        Assert.Equal("￥115", Label("MoneyText"));
        build.OnDestoryButtonDown();
        // Selling takes effect over frames, so 0.4 s is run before checking the tile.
        Run(0.4f);
        // A destroyed Unity object compares equal to null through its == operator while the
        // reference itself is not null, so Assert.Null cannot be used here.
        Assert.True(tile.turretGo == null);
        Assert.Equal(0, tile.UpgradeLevel);
        // At level 1 the refund is the 35 paid for that level: 115 + 35 = 150.
        Assert.Equal("￥150", Label("MoneyText"));
        Assert.False(build.upgradeCanvas.activeInHierarchy);
    }

    [Fact]
    public void AHoveredTileTurnsBlackThenWhite()
    {
        Start(0);
        // One frame runs before the hover so the first frame's setup is done.
        Engine.Frame(Step);
        Input.mousePosition = Tile5;
        Engine.Frame(Step);
        // The fifth MapCube found is the tile under Tile5.
        var material = All<MapCube>()[4].GetComponent<Renderer>().material;
        Assert.Equal(Color.black, material.color);
        Input.mousePosition = default;
        Engine.Frame(Step);
        Assert.Equal(Color.white, material.color);
    }

    [Fact]
    public void WavesSpawnAtStartInTime()
    {
        // With no count, the scene's own waves are kept.
        Start();
        var spawner = Find<EnemySpawner>();
        Engine.Frame(Step);
        Assert.Equal(spawner.START.position, Find<Enemy>().transform.position);
        Assert.Equal("当前波数：1", Label("WaveText"));
        // 7.9 s more gives five enemies, each with one spawn sound; 0.2 s after that the alive
        // count is 6 and the wave label has moved on.
        Run(7.9f);
        Assert.Equal(5, All<Enemy>().Length);
        Assert.Equal(5, spawner.GetComponent<AudioSource>().plays);
        Run(0.2f);
        Assert.Equal(6, EnemySpawner.countEnemyAlive);
        Assert.Equal("当前波数：2", Label("WaveText"));
    }

    [Fact]
    public void AnEnemyWalksThePointsThenLoopsOneToFour()
    {
        Start(1);
        // Two frames let the single enemy spawn.
        Run(0.04f);
        var enemy = Find<Enemy>();
        var reached = new List<Transform>();
        // 900 frames of 0.02 s make 18 s of walking.
        for (int i = 0; i < 900; i++)
        {
            Engine.Frame(Step);
            var near = Waypoints.position.FirstOrDefault(p => Vector3.Distance(p.position, enemy.transform.position) < 0.5f);
            // A point is recorded only when it differs from the last one reached, so frames spent
            // near one point count once.
            if (near != null && reached.LastOrDefault() != near) reached.Add(near);
        }
        var p = Waypoints.position;
        // After the last point the enemy goes back to point 1, not to point 0.
        Assert.Equal(new[] { p[0], p[1], p[2], p[3], p[4], p[1], p[2] }, reached);
        // The enemy's hp text still shows the full 60.
        Assert.Equal("60", enemy.hpEnemyText.text);
    }

    [Fact]
    public void ATurretTurnsToTheFirstEnemyAndFiresItsVolley()
    {
        Start(1);
        var turret = BuildAndSelect(Find<BuildManager>().OnStanderSelected, Tile9).turretGo.GetComponent<Turret>();
        // This builds a second stander on Tile5, which is far from the path, so its enemy list
        // stays empty.
        Click(Tile5);
        while (turret.enemys.Count == 0) Engine.Frame(Step);
        // All three bullets come from the Tile9 turret's first volley.
        Assert.Equal(3, All<Bullct>().Length);
        Assert.Empty(Find<BuildManager>().mapCube.turretGo.GetComponent<Turret>().enemys);
        var head = turret.head;
        var toEnemy = turret.enemys[0].transform.position - head.position;
        // The head turns only about the vertical axis, so height is dropped before directions are
        // compared.
        toEnemy.y = 0;
        Assert.True(Vector3.Distance(head.rotation * Vector3.forward, toEnemy.normalized) < 0.01f);
    }

    [Fact]
    public void ALaserDamagesPerSecondAndShowsItsBeamOnlyWithAnEnemyInRange()
    {
        Start(1);
        BuildAndSelect(Find<BuildManager>().OnLaserSelected, Tile9);
        var turret = Find<Turret>();
        var enemy = Find<Enemy>();
        Assert.False(turret.laserRenderer.enabled);
        while (turret.enemys.Count == 0) Engine.Frame(Step);
        int frames = 0;
        // The beam must be on for every frame an enemy is in range; the frames are counted for the
        // damage check.
        for (; turret.enemys.Count > 0; frames++)
        {
            Assert.True(turret.laserRenderer.enabled);
            Engine.Frame(Step);
        }
        Assert.False(turret.laserRenderer.enabled);
        // Damage builds up at dmageRate per second over frames × 0.02 s, checked to two decimal
        // places.
        Assert.Equal(60 - turret.dmageRate * Step * frames, enemy.hp, 2);
    }

    [Fact]
    public void ABulletHitsItsTargetOrExplodesWhereItIsWithoutOne()
    {
        Start(1);
        Run(0.04f);
        var enemy = Find<Enemy>();
        var prefab = Find<BuildManager>().standerTurretDate.turretPrefab.GetComponent<Turret>().bulletPrefab;
        // The bullet starts 30 units from the enemy along z.
        var bullet = Object.Instantiate(prefab, enemy.transform.position + new Vector3(0, 0, 30), Quaternion.identity).GetComponent<Bullct>();
        bullet.SetTarget(enemy.transform);
        while (bullet != null) Engine.Frame(Step);
        // One stander bullet takes 20 of the 60 hp.
        Assert.Equal(40, enemy.hp);
        Assert.Contains(All<Transform>(), t => t.gameObject.name == "Explosion(Clone)" && Vector3.Distance(t.position, enemy.transform.position) < 1.5f);

        // The second bullet's target is destroyed before it can reach it.
        bullet = Object.Instantiate(prefab, enemy.transform.position + new Vector3(0, 0, 30), Quaternion.identity).GetComponent<Bullct>();
        bullet.SetTarget(enemy.transform);
        Object.Destroy(enemy.gameObject);
        Engine.Frame(Step);
        var where = bullet.transform.position;
        Engine.Frame(Step);
        Assert.True(bullet == null);
        // The explosion appears exactly where the bullet stood, so a bullet without a target does
        // not move before it explodes.
        Assert.Contains(All<Transform>(), t => t.gameObject.name == "Explosion(Clone)" && t.position.Equals(where));
    }

    [Fact]
    public void AKilledEnemyPaysOnceAndIsGone()
    {
        Start(1);
        Run(0.04f);
        var enemy = Find<Enemy>();
        enemy.TakeDamage(30);
        // 30 of 60 hp leaves the slider at 30 / 60 = 0.5.
        Assert.Equal(0.5f, enemy.hpSlider.value);
        enemy.TakeDamage(30);
        enemy.TakeDamage(30);
        // The third hit goes past zero but pays only once: 200 + 10 = 210, with one kill counted.
        Assert.Equal("￥210", Label("MoneyText"));
        Assert.Equal(0, EnemySpawner.countEnemyAlive);
        Assert.Equal(1, ScoreRecord.zonggongzuidafenshu);
        // The enemy's destruction lands only after a frame.
        Engine.Frame(Step);
        Assert.True(enemy == null);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void TheHudShowsTimeEnemiesAndTheWarning()
    {
        Start(0);
        Run(3.1f);
        // 3.1 s shows as whole seconds.
        Assert.Equal("00:00:03", Label("TimeText"));
        // At 80 alive the warning shows and the Enemy90 trigger is set.
        EnemySpawner.countEnemyAlive = 80;
        Engine.Frame(Step);
        Assert.Equal("敌人：80", Label("EnemyText"));
        Assert.True(Find<EnemySpawner>().enemyNumber.activeInHierarchy);
        Assert.Contains("Enemy90", Find<EnemySpawner>().enemyCanAnimator.triggers);
    }

    [Fact]
    public void AHundredAliveLoseAndStopTheWaves()
    {
        // 120 enemies 0.01 s apart with 0.02 s frames reach 100 alive well within 4 s, and
        // spawning stops there.
        Start(120, 0.01f);
        Run(4);
        Assert.Equal(100, All<Enemy>().Length);
        Assert.Equal("游戏失败", Label("EndText"));
    }

    [Fact]
    public void KillingTheLastEnemyInTheCountdownWins()
    {
        Start(1);
        Run(4.1f);
        // After 4.1 s the countdown panel shows, but the game is not yet over.
        Assert.True(Find<EnemySpawner>().overTimes1.activeInHierarchy);
        Assert.False(Find<GameManager>().endPanel.activeInHierarchy);
        Find<Enemy>().TakeDamage(60);
        Run(0.04f);
        Assert.Equal("游戏胜利", Label("EndText"));
    }

    [Fact]
    public void TheCountdownRunningOutLoses()
    {
        Start(1);
        // A countdown of 50 s is set; 54.2 s leaves room for it to start and run out.
        Find<EnemySpawner>().overTimes = 50;
        Run(54.2f);
        Assert.Equal("游戏失败", Label("EndText"));
    }

    [Fact]
    public void TheScoreShowsAndStoresTheKills()
    {
        Start(2, 0.02f);
        // Three frames are enough for both enemies, spawned 0.02 s apart, to appear.
        Run(0.06f);
        foreach (var enemy in All<Enemy>()) enemy.TakeDamage(60);
        Engine.Frame(Step);
        Assert.Equal("你本次游戏杀敌数为：2", Label("ScoreText"));
        // Both PlayerPrefs keys, named as they stand, store the two kills.
        Assert.Equal(2, PlayerPrefs.GetInt("zonggongzuidafenshu"));
        Assert.Equal(2, PlayerPrefs.GetInt("danjuzuidafenshu"));
    }

    [Fact]
    public void TheCameraMovesAndZoomsWithinItsHeights()
    {
        Start(0);
        var camera = Find<CameraGo>();
        Input.axes["Horizontal"] = 1;
        Run(1);
        // Holding the horizontal axis at 1 for one second moves the camera to x = 20.
        Assert.Equal(20, camera.transform.position.x, 2);
        for (int i = 0; i < 10; i++) camera.ZoomOut();
        // Ten zoom-outs and twenty zoom-ins end at heights of 110 and 30, the bounds the camera
        // keeps to.
        Assert.Equal(110, camera.transform.position.y, 2);
        for (int i = 0; i < 20; i++) camera.ZoomIn();
        Assert.Equal(30, camera.transform.position.y, 2);
    }

    [Fact]
    public void TheJoystickPansTheCameraWithinItsRadius()
    {
        Start(0);
        // One frame runs before the joystick is used.
        Engine.Frame(Step);
        var stick = Find<UIjoysticks>();
        var camera = Camera.main.transform;
        // This is 20 points right of the knob's rest point at (100, 100); the knob follows, but
        // the camera does not move.
        Input.mousePosition = new Vector3(120, 100, 0);
        stick.OnDragIng();
        Assert.Equal(Input.mousePosition, stick.transform.position);
        Run(1);
        Assert.Equal(0, camera.position.x, 2);

        Input.mousePosition = new Vector3(400, 100, 0);
        stick.OnDragIng();
        // 300 points right is clamped to the radius, leaving the knob 60 points right of rest.
        Assert.Equal(new Vector3(160, 100, 0), stick.transform.position);
        Run(1);
        Assert.Equal(70, camera.position.x, 1);

        stick.OnDragEnd();
        // Ending the drag returns the knob to its rest point.
        Assert.Equal(new Vector3(100, 100, 0), stick.transform.position);
    }

    [Fact]
    public void UpgradePriceAndRefundAtLevelsZeroOneEightAndNine()
    {
        Start(0);
        var build = Find<BuildManager>();
        build.ChangerMonay(1000);
        var tile = BuildAndSelect(build.OnStanderSelected, Tile5);
        var labels = new Dictionary<int, (string next, string paid)> { [0] = ("↑35", "50"), [1] = ("↑45", "35"), [8] = ("↑115", "105"), [9] = ("已满级", "115") };
        for (int level = 0; level <= 9; level++)
        {
            Engine.Frame(Step);
            Assert.Equal(level, tile.UpgradeLevel);
            if (labels.TryGetValue(level, out var shown))
            {
                Assert.Equal(shown.next, build.selectedMapCubeMoney.text);
                Assert.Equal(shown.paid, build.selectedMapCubeGOMoney.text);
            }
            build.OnUpgradeButtonDown();
        }
        Assert.Equal(9, tile.UpgradeLevel);
        Assert.Equal("￥475", Label("MoneyText"));
        build.OnDestoryButtonDown();
        Assert.Equal("￥590", Label("MoneyText"));
    }

    [Fact]
    public void MissileVolleysFireTwoThenLevelPlusTwoAndFuTouOnePerEnemy()
    {
        Start(0);
        var build = Find<BuildManager>();
        // 10000 covers every upgrade up to level 9.
        build.ChangerMonay(10000);
        var tile = BuildAndSelect(build.OnMissileSelectted, Tile5);
        // Five enemies: from level 4 on a volley has more bullets than enemies, and every bullet
        // still has a target to fly to.
        var enemies = Enumerable.Range(0, 5).Select(i => EnemyAt(new Vector3(0, 0, 100))).ToArray();
        // A volley at level L has L + 2 bullets: 2 at level 0 and 11 at level 9.
        for (int level = 0; level <= 9; level++)
        {
            // Each upgrade replaces the turret, so the enemies are added to the new turret's list
            // each time.
            tile.turretGo.GetComponent<Turret>().enemys.AddRange(enemies);
            int before = All<Bullct>().Length;
            Run(0.04f);
            Assert.Equal(level + 2, All<Bullct>().Length - before);
            build.OnUpgradeButtonDown();
        }

        // A fresh game gives a FuTou its own starting money and an empty board.
        Start(0);
        tile = BuildAndSelect(Find<BuildManager>().OnFuTouSelected, Tile5);
        for (int i = 0; i < 3; i++) tile.turretGo.GetComponent<Turret>().enemys.Add(EnemyAt(new Vector3(0, 0, 100)));
        Engine.Frame(Step);
        // The FuTou fires one bullet at each of the three enemies in its list.
        Assert.Equal(3, All<Bullct>().Length);
    }

    [Fact]
    public void DestroyedEnemiesAreDroppedFromTheTurretsListBeforeAnyShot()
    {
        var errors = new System.IO.StringWriter();
        var standardError = System.Console.Error;
        // Errors written to the console are captured, so the test can check at the end that none
        // were logged.
        System.Console.SetError(errors);
        Start(0);
        var build = Find<BuildManager>();
        var stand = BuildAndSelect(build.OnStanderSelected, Tile5).turretGo.GetComponent<Turret>();
        var missile = BuildAndSelect(build.OnMissileSelectted, Tile9).turretGo.GetComponent<Turret>();
        var enemies = Enumerable.Range(0, 4).Select(i => EnemyAt(new Vector3(0, 0, 100))).ToArray();
        Object.Destroy(enemies[0]);
        Object.Destroy(enemies[2]);
        // The frame lets the two destroyed enemies' destruction land before they go into the
        // lists.
        Engine.Frame(Step);
        // Only the stand's side shots are due, at a list that starts with a destroyed enemy; the
        // missile's second bullet is due at one.
        stand.timer = 0;
        stand.enemys.AddRange(enemies);
        missile.enemys.AddRange(new[] { enemies[1], enemies[2] });
        Run(0.04f);
        // Firing removes the destroyed enemies, and the living ones keep their order.
        Assert.Equal(new[] { enemies[1], enemies[3] }, stand.enemys);
        Assert.Equal(4, All<Bullct>().Length);
        // No bullet was fired at a destroyed enemy, since that bullet would explode at once for
        // lack of a target.
        Assert.Null(GameObject.Find("Explosion(Clone)"));

        // The missile's only enemy is destroyed as its next volley is due.
        Object.Destroy(enemies[1]);
        Engine.Frame(Step);
        // Setting the timer to the rate makes the volley due on the next frame.
        missile.timer = missile.attckRateTime;
        Engine.Frame(Step);
        // Standard error is restored before the asserts, so a failing assert does not leave it
        // redirected.
        System.Console.SetError(standardError);
        Assert.Empty(missile.enemys);
        // Nothing was written to standard error during the frames.
        Assert.Equal("", errors.ToString());
    }
}
