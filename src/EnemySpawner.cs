/*
 * Spawns the waves in order from one coroutine, counts living enemies in the static
 * countEnemyAlive, and decides win or loss. SpawnEnemy creates each wave's enemies at START, one
 * per wave.rate seconds, then waits waveRate before the next wave; after the last wave it starts
 * the overtime countdown that Update runs down. Update also keeps an elapsed-time clock, shows the
 * enemy count, fails the game at 100 living enemies and plays a warning from 80. Enemy lowers the
 * count when it dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class EnemySpawner : MonoBehaviour
{
    // Start is called before the first frame update
    public Wave[] waves;
    public Transform START;
    public float waveRate = 10f;
    public float overTimes = 100f;
    public float timer;
    public static int countEnemyAlive;
    public Animator enemyCanAnimator;
    public Text enemytext,timetext,overTimeText;
    public GameObject enemyNumber;
    public int Hours, Minutes, Seconds;
    private AudioSource audioSource;
    public GameObject overTime ,goEnemyTime,overTimes1;
    private bool isOverTime;
  
    public static EnemySpawner enemySpawner;
    int dangqianboshu = 0;
    public Text dangqianboshuText ;
    

    void Start()
    {

        enemySpawner = this;
        audioSource = GetComponent<AudioSource>();
        // Started by name so Stop can cancel it with the same string.
        StartCoroutine("SpawnEnemy");
        
        overTimeText.text = " " + overTimes;
    }
    

  
    void ReachDestination()
    {
        GameManager.gameManager.failed();

    }
    public void Stop()
    {
        StopCoroutine("SpawnEnemy");
    }
    IEnumerator SpawnEnemy()
    {
        foreach (var wave in waves)
        {
            dangqianboshu++;
            dangqianboshuText.text = "当前波数：" + dangqianboshu;
            for (int i = 0; i < wave.count; i++)
            {
                Instantiate(wave.enemyPrefab, START.position, Quaternion.identity);
                // Each spawn counts as alive here, and Enemy.OnDestory takes it off again.
                countEnemyAlive++;
                //播放敌人生成倒数第二声音效果
                audioSource.Play();
                yield return new WaitForSeconds(wave.rate);
            }
            OnGoEnemyTime();
            // The between-waves banner is hidden 1.5 s later by Invoke while the coroutine already
            // waits waveRate.
            Invoke("OFFGoEnemyTime", 1.5f);
            yield return new WaitForSeconds(waveRate);
        }
        
        //时间超时
        OnOverTime();
        Invoke("OFFOverTime",5f);

        // From now on Update subtracts frame time from overTimes.
        isOverTime = true;
        
        daojishi();

        // The countdown runs until no enemy is alive or overTimes has run out. A win needs time
        // left and no living enemies.
        while (overTimes > 0 && countEnemyAlive > 0)
        {
            yield return null;
        }
        // Update clamps overTimes at 0, so a timeout leaves exactly 0 and takes the failed branch.
        if (overTimes > 0)
        {
            if (countEnemyAlive <= 0)
            {
                GameManager.gameManager.win();
            }
        }
        else
        {
            GameManager.gameManager.failed();
        }
        
    }
    private void Update()
    {
        // Clamping at 0 keeps the label and the win test from ever seeing a negative count.
        if(countEnemyAlive < 0)
        {
            countEnemyAlive = 0;
        }
        if (isOverTime == true)
        {
            // The label is written before the subtraction, so it shows the value from the start of
            // the frame.
            overTimeText.text = " " + overTimes;
            overTimes -= Time.deltaTime;
        }
        if (overTimes <= 0)
        {
            overTimes = 0;
        }

        // One second is counted each time the timer passes 1 s, and the time past it is kept.
        timer += Time.deltaTime;
        if (timer >= 1f)
        {
            Seconds++;
            timer -= 1f;
        }
        if (Seconds >= 60)
        {
            Minutes++;
            Seconds = 0;
        }
        if (Minutes >= 60)
        {
            Hours++;
            Minutes = 0;
        }

        timetext.text = string.Format("{0:D2}:{1:D2}:{2:D2}", Hours,Minutes,Seconds);
        enemytext.text = "敌人：" + countEnemyAlive;

        if (countEnemyAlive >= 100)
        {
            ReachDestination();

        }
        //动画播放
        if (countEnemyAlive >= 80 )
        {
            enemyCanAnimator.SetTrigger("Enemy90");
            OnEnemyNumber();
            Invoke("OffEnemyNumber", 3f);
        }





    }
    void OnGoEnemyTime()
    {
        goEnemyTime.SetActive(true);
        
    }
    void OFFGoEnemyTime()
    {
        goEnemyTime.SetActive(false);
    }
    void OnOverTime()
    {
        overTime.SetActive(true);
    }
    void OFFOverTime()
    {
        overTime.SetActive(false);
    }
    void OnEnemyNumber()
    {
        enemyNumber.SetActive(true);
    }
    void OffEnemyNumber()
    {
        enemyNumber.SetActive(false);
    }
    void daojishi()
    {
        overTimes1.SetActive(true);
    }
}
