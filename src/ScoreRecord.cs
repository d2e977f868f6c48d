using UnityEngine;
using UnityEngine.UI;

public class ScoreRecord : MonoBehaviour
{
    public static int zonggongzuidafenshu = 0;
    public Text zonggongshadiText;
    public static ScoreRecord Instance;

    // Update is called once per frame
    void Update()
    {
        // These run every frame and always write 10, so stored best scores never reflect play.
        PlayerPrefs.SetInt("zonggongzuidafenshu", 10);//将数据存储到硬盘当中
        PlayerPrefs.SetInt("danjuzuidafenshu", 10);
        zonggongshadiText.text = "你本次游戏杀敌数为：" + zonggongzuidafenshu;
    }
}
