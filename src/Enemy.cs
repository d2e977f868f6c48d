/*
 * Walks an enemy along the shared Waypoints.position array, shows its hit points, and handles
 * death. When TakeDamage brings hp to zero, OnDestory spawns an effect, destroys the object, pays
 * enemyMoney through BuildManager, and updates EnemySpawner's alive count and ScoreRecord's score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Enemy : MonoBehaviour
{
    // Start is called before the first frame update

    GameObject enemy1;
    Transform[] position;
    int index;
    
    public float speed = 15f;
    public float hp = 60f;
    public int enemyMoney;

    public GameObject enemyExplosionEffect;

    //敌人血量UI
    public Slider hpSlider;
    float talHp;

    [HideInInspector]
    public static Enemy enemyC;

    public Text hpEnemyText;
    
    void Start()
    {
        position = Waypoints.position;

        talHp = hp;
        enemyC = this;
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        hpEnemyText.text = "" + hp;
    }
    void Move()
    {
        transform.Translate((position[index].position - transform.position).normalized * speed * Time.deltaTime);
        if (Vector3.Distance(position[index].position, transform.position) < 0.5f)
        {
            index++;
            // After waypoint 4 the index wraps to 1, so the enemy loops through waypoints 1 to 4
            // and never returns to 0.
            if (index == 5)
            {
                index = 1;
            }

        }
    }
    //死亡敌人销毁效果与金钱
    void OnDestory()
    {
        //创建子弹命中点预制体（火星效果）
        GameObject effect = Instantiate(enemyExplosionEffect, transform.position, Quaternion.identity);
        Destroy(effect, 1.5f);
        Destroy(gameObject);

        //摧毁后赚钱
       
        BuildManager.buildManger.ChangerMonay(enemyMoney );
        EnemySpawner.countEnemyAlive--;
        ScoreRecord.zonggongzuidafenshu++;
    }
    //敌人伤害，扣血
    public void TakeDamage(float damage)
    {
        // A dead enemy ignores hits, so the reward is paid once.
        if(hp <= 0)
        {
            return;
        }
        hp -= damage;
        //按百分比扣除血条
         hpSlider.value = hp / talHp;
        //死亡则销毁物体
        if (hp <= 0)
        {
            OnDestory();
        }
    }

    
}
