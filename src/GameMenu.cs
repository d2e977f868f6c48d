/*
 * Loads scene index 1 and zeroes the static alive count, which outlives scene loads, or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour
{
    //开始游戏
    public void OnstartGame()
    {
        SceneManager.LoadScene(1);
        EnemySpawner.countEnemyAlive = 0;
    }
    //退出游戏
    public void OnExitGame()
    {
        Application.Quit();
    }
}
