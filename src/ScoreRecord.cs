/*
 * Every frame, this saves the static zonggongzuidafenshu count under two PlayerPrefs keys and
 * shows it in zonggongshadiText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreRecord : MonoBehaviour
{
    /// <summary>
    /// Because this is static, any script can change it without holding a reference.
    /// </summary>
    public static int zonggongzuidafenshu = 0;
    public Text zonggongshadiText;
    public static ScoreRecord Instance;

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("zonggongzuidafenshu", zonggongzuidafenshu);//将数据存储到硬盘当中
        PlayerPrefs.SetInt("danjuzuidafenshu", zonggongzuidafenshu);
        zonggongshadiText.text = "你本次游戏杀敌数为：" + zonggongzuidafenshu;
    }
}
