using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the game: shows the end panel with a win or a lose text. EnemySpawner reaches it through
/// the static field, so it is set in Awake, before any Update.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager gameManager;
    //结束界面
    public GameObject endPanel;
    public Text endText;

    void Awake()
    {
        gameManager = this;
    }
    //失败：停止出怪
    public void failed()
    {
        EnemySpawner.enemySpawner.Stop();
        endPanel.SetActive(true);
        endText.text = "游戏失败";
    }
    //胜利
    public void win()
    {
        endPanel.SetActive(true);
        endText.text = "游戏胜利";
    }
}
