// Drives the stand-in's frames through the scenes of example/, as a player would.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public const float Step = 0.02f;
    // Screen points of tiles 5 (the centre, farthest from the path) and 9 (a corner by the path).
    public static readonly Vector3 Tile5 = new Vector3(400, 302, 0), Tile9 = new Vector3(464, 247, 0);

    public static void Menu()
    {
        Scenes.Register();
        Engine.LoadScene(0);
    }

    // A new game from the menu's start button: the level is built and its first frame not yet run.
    // With a count, the scene's waves are one wave of that many enemies, rate seconds apart.
    public static void Start(int count = -1, float rate = 1)
    {
        ScoreRecord.zonggongzuidafenshu = 0;
        Input.axes.Clear();
        Input.mousePosition = default;
        Engine.quit = false;
        Menu();
        Find<GameMenu>().OnstartGame();
        Engine.Frame(Step);
        var spawner = Find<EnemySpawner>();
        if (count >= 0) spawner.waves = new[] { new Wave { enemyPrefab = spawner.waves[0].enemyPrefab, count = count, rate = rate } };
    }

    public static void Run(float seconds)
    {
        for (; seconds > 1e-4f; seconds -= Step) Engine.Frame(Step);
    }

    public static T Find<T>() => Engine.Components().OfType<T>().FirstOrDefault();
    public static T[] All<T>() => Engine.Components().OfType<T>().ToArray();
    public static string Label(string name) => All<Text>().First(t => t.gameObject.name == name).text;

    public static void Click(Vector3 point)
    {
        Input.mousePosition = point;
        Input.mouseButtonDown = true;
        Engine.Frame(Step);
    }

    // Builds the chosen type on the tile at the point, clicks it again to select it, and returns it.
    public static MapCube BuildAndSelect(System.Action<bool> choose, Vector3 point)
    {
        choose(true);
        Click(point);
        Click(point);
        return Find<BuildManager>().selectedMapCube;
    }

    public static GameObject EnemyAt(Vector3 position) =>
        Object.Instantiate(Find<EnemySpawner>().waves[0].enemyPrefab, position, Quaternion.identity);
}
