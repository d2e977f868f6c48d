/*
 * Drives one turret. A trigger collider collects objects tagged Enemy into enemys, in order of
 * arrival. Each frame, Update drops destroyed entries and turns head toward enemys[0]. It then
 * either fires bullet volleys on two independent timers or, when usLaser is set, keeps a
 * LineRenderer beam on enemys[0] and applies damage scaled by frame time. The GameObject's tag
 * decides how many bullets Attack spawns, and Attack1 adds an extra paired shot only for the Stand
 * tag. While no enemy is tracked, both timers are held at their full period, so fire starts as
 * soon as a target appears.
 */
using UnityEngine;
using System.Collections.Generic;

public class Turret : MonoBehaviour {
    public static Turret turret;
    //导弹发射位置
    public Transform Bulletposition;

    //子弹发射位置
    public Transform Bulletposition1;
    /// <summary>
    /// Bulletposition1 and Bulletposition2 are read only by Attack1 for the Stand tag, so a Stand
    /// turret needs both assigned.
    /// </summary>
    public Transform Bulletposition2;
    ////人形机器人自贩子弹
    public float timer;
    //链接
    [HideInInspector]
    public MapCube TurretClass;
    //子弹预设体
    public GameObject bulletPrefab;
    //这是自贩子弹的总时间
    public float timer1 = 1f;
    //攻击速度
    public float attckRateTime = 1f;
    /// <summary>
    /// Seconds between Attack1 calls. Start copies it into timer1, which replaces timer1's default
    /// of 1.
    /// </summary>
    public float attckRateTime1 = 5f;
    //炮台转向
    public Transform head;
    //激光伤害频率
    public float dmageRate;
    /// <summary>
    /// The beam runs from Bulletposition to enemys[0] and is enabled only while usLaser is set and
    /// a target exists.
    /// </summary>
    public LineRenderer laserRenderer;
    //是否使用激光
    public bool usLaser = false;
    //激光额外特效
    public  GameObject laserEffect;


    //储存敌人
    public List<GameObject> enemys = new List<GameObject>();

    /// <summary>
    /// Only colliders tagged Enemy are tracked. Entries are appended, so index 0 is the earliest
    /// arrival still in the list, and all aiming, laser damage and single shots go to it.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Enemy")
        {
            enemys.Add(col.gameObject);
          
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Enemy")
        {
            // Removes the leaving enemy. Remove does nothing when the object is not in the list.
            enemys.Remove(col.gameObject);
            // Also clears entries for enemies destroyed while inside the trigger, which never
            // raise an exit.
            UpdateEnemys();
           
        }
    }
    void Start () {
        // Both timers start at their full period, so the first frame that has a target pushes them
        // past the threshold and fires at once.
        timer = attckRateTime;
        timer1 = attckRateTime1;
    }

    // Update is called once per frame
    void Update () {
        // Entries of enemies destroyed inside the trigger are dropped before any entry is read.
        UpdateEnemys();
        if (enemys.Count > 0)
        {
            // After the pruning above, enemys[0] is a live object whenever the list is not empty.
            if (enemys[0]!=null)
            {
                Vector3 tagetPositon = enemys[0].transform.position;
                // Setting the target's height to the head's own height keeps LookAt turning the
                // head around the vertical axis only, with no tilt.
                tagetPositon.y = head.position.y;
                head.LookAt(tagetPositon);
            }
           
            if (!usLaser)
            {
                // The timers advance only while bullets are used. Laser turrets never call Attack
                // or Attack1.
                timer += Time.deltaTime;
                timer1 += Time.deltaTime;
                if (timer > attckRateTime)
                {
                    // Subtracting the period instead of zeroing keeps the leftover time. With
                    // attckRateTime 1 and a frame of 0.02, timer reaches 1.02, one volley fires,
                    // and timer continues from 0.02, so the average stays one volley per second.
                    timer -= attckRateTime;
                    Attack();
                }
                // Runs on its own timer. With the default attckRateTime1 of 5, Attack1 fires every
                // five seconds alongside the regular volleys.
                if (timer1 > attckRateTime1)
                {
                    timer1 -= attckRateTime1;
                    Attack1();
                }
            }
          
           

            //打开激光挂点
            if (usLaser)//条件
            {
                // The effect object is activated every frame while a target exists. It is turned
                // off only in the empty-list branch below.
                laserEffect.SetActive(true);
                if (!laserRenderer.enabled)
                {
                    laserRenderer.enabled = true;
                }
                // Same pruning as at the top of Update, repeated before enemys[0] is dereferenced
                // below.
                if (enemys[0] == null)
                {
                    UpdateEnemys();
                }
                // The count is checked again because pruning may have emptied the list.
                if (enemys.Count > 0)
                {

                    laserRenderer.SetPositions(new Vector3[] { Bulletposition.position, enemys[0].transform.position });
                    // Damage scales with frame time, so dmageRate is damage per second. For
                    // example, 60 with a 0.02 frame deals 1.2 this frame.
                    enemys[0].GetComponent<Enemy>().TakeDamage(dmageRate * Time.deltaTime);
                    // The effect sits on the enemy and is turned toward the turret's position,
                    // taken at the enemy's height so it stays level.
                    laserEffect.transform.position = enemys[0].transform.position;
                    Vector3 turretPosition = transform.position;
                    turretPosition.y = enemys[0].transform.position.y;
                    laserEffect.transform.LookAt(turretPosition);
                }
            }
        }
        else
        {
            // The timers are kept at the full period while there is no target, so the first volley
            // after a gap is immediate instead of waiting out a partial cycle.
            timer = attckRateTime;
            timer1 = attckRateTime1;
         
        } 
        if (enemys.Count <= 0)
        {
            // Bullet turrets have nothing more to do with an empty list. Only laser turrets go on
            // to hide their beam and effect.
            if (!usLaser)
            {
                return;
            }
            // Hides the laser visuals until the next frame with a target turns them back on.
            laserEffect.SetActive(false);
            laserRenderer.enabled = false;
        }
        if (Bulletposition1 == null || Bulletposition2 == null) { return;}
    }
   
    
    /// <summary>
    /// Fires one volley. The number of bullets depends on the GameObject tag: Missile fires 2,
    /// Missile1 through Missile9 fire 3 to 11, Stand fires 1, and FuTou fires one per enemy. Bullet
    /// i targets enemies[i]; with fewer enemies than bullets the targets start again from the first.
    /// </summary>
    void Attack()
    {
        // Same pruning step as in Update, run before enemys[0] is read.
        if (enemys[0] == null)
        {
            UpdateEnemys();
        }

        // Each tag block is a separate if. A GameObject has one tag, so at most one block runs per
        // volley.
        if (gameObject.tag == "Missile")
        {
            GameObject bullet = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            // With one enemy, 1 % 1 is 0, so both missiles go to the same target.
            bullet1.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
        }
        //辽加农炮
        if (tag == "Missile1")
        {
            GameObject bullet = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
        }
        //吸血Vlastyder
        if (tag == "Missile2")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);

        }
        //三重导弹发射器 saent
        if (tag == "Missile3")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            // Worked case with two enemies: the indices 0,1,2,3,4 map to 0,1,0,1,0, so enemy 0
            // receives three of the five missiles.
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
        }
        //天使死亡导弹Vidc
        if (tag == "Missile4")
        {
               GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
               GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
               GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
               GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
               GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
               GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            // Bullets 5 and 6 get their targets in swapped order. With enough enemies each still
            // gets a different one.
            bullet6.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);

        }

        //六轮火炮
        if (tag == "Missile5")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet7 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            // Targets are assigned from last bullet to first. Each bullet still gets index i %
            // Count, so the spread is the same as in the other blocks.
            bullet7.GetComponent<Bullct>().SetTarget(enemys[6 % enemys.Count].transform);
            bullet6.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);


        }
        //不屈装甲车Gh57
        if (tag == "Missile6")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet7 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet8 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            bullet6.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);
            bullet7.GetComponent<Bullct>().SetTarget(enemys[6 % enemys.Count].transform);
            bullet8.GetComponent<Bullct>().SetTarget(enemys[7 % enemys.Count].transform);

        }
        //次元装甲Vensont
        if (tag == "Missile7")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            bullet6.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);
            // The remaining bullets are spawned and aimed one at a time. The result matches the
            // other blocks: nine bullets, targets wrapping by index.
            GameObject bullet7 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet7.GetComponent<Bullct>().SetTarget(enemys[6 % enemys.Count].transform);
            GameObject bullet8 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet8.GetComponent<Bullct>().SetTarget(enemys[7 % enemys.Count].transform);
            GameObject bullet9 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet9.GetComponent<Bullct>().SetTarget(enemys[8 % enemys.Count].transform);

        }
        //次元护卫歼Vense
        if (tag == "Missile8")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet6.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);
            GameObject bullet7 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet7.GetComponent<Bullct>().SetTarget(enemys[6 % enemys.Count].transform);
            GameObject bullet8 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet8.GetComponent<Bullct>().SetTarget(enemys[7 % enemys.Count].transform);
            GameObject bullet9 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet9.GetComponent<Bullct>().SetTarget(enemys[8 % enemys.Count].transform);
            // Ten bullets in total. Index 9 % Count wraps back into range, for example to 1 with
            // four enemies.
            GameObject bullet10 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet10.GetComponent<Bullct>().SetTarget(enemys[9 % enemys.Count].transform);
        }
        //次元护卫舰Vense1
        if (tag == "Missile9")
        {
            GameObject bullet1 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet2 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet4 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet5 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet6 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet7 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet8 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet9 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet10 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            GameObject bullet11 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet1.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet2.GetComponent<Bullct>().SetTarget(enemys[1 % enemys.Count].transform);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[2 % enemys.Count].transform);
            bullet4.GetComponent<Bullct>().SetTarget(enemys[3 % enemys.Count].transform);
            bullet5.GetComponent<Bullct>().SetTarget(enemys[4 % enemys.Count].transform);
            bullet6.GetComponent<Bullct>().SetTarget(enemys[5 % enemys.Count].transform);
            bullet7.GetComponent<Bullct>().SetTarget(enemys[6 % enemys.Count].transform);
            bullet8.GetComponent<Bullct>().SetTarget(enemys[7 % enemys.Count].transform);
            bullet9.GetComponent<Bullct>().SetTarget(enemys[8 % enemys.Count].transform);
            bullet10.GetComponent<Bullct>().SetTarget(enemys[9 % enemys.Count].transform);
            // Eleven bullets, the largest volley in this method. With 11 or more enemies, every
            // bullet gets a different target.
            bullet11.GetComponent<Bullct>().SetTarget(enemys[10 % enemys.Count].transform);

        }
        //人形机器人1a
        if (tag == "Stand")
        {
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
            bullet3.GetComponent<Bullct>().SetTarget(enemys[0].transform);
        }
        //人形机器人2双枪 读条
        if (tag == "FuTou")
        {
            // One bullet for each tracked enemy, so the volley size follows the list length. There
            // is no wrapping here, and every enemy is hit once.
            for (int i = 0; i < enemys.Count; i++)
            {
                GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition.position, Bulletposition.rotation);
                bullet3.GetComponent<Bullct>().SetTarget(enemys[i].transform);
            }
        }
    }
    //攻击频率
    void Attack1()
    {
        // Only the Stand tag acts here. For any other tag the timer still runs, but Attack1 spawns
        // nothing.
        if (tag == "Stand")
        {
            GameObject bullet3 = Instantiate(bulletPrefab, Bulletposition1.position, Bulletposition1.rotation);
            GameObject bullet = Instantiate(bulletPrefab, Bulletposition2.position, Bulletposition2.rotation);
            // Both extra bullets go to enemys[0], one from each of the two muzzles.
            bullet3.GetComponent<Bullct>().SetTarget(enemys[0].transform);
            bullet.GetComponent<Bullct>().SetTarget(enemys[0].transform);
        }
    }
  
    
    //敌人死亡
    void UpdateEnemys()
    {
        // The indices of destroyed entries are gathered first and removed afterwards, so the list
        // is not changed while it is being scanned. Destroyed Unity objects compare equal to null,
        // which is what the check below detects.
        List<int> arry = new List<int>();
        for (int i = 0; i < enemys.Count; i++)
        {
          
            if (enemys[i] == null)
            {
                
                arry.Add(i);
                
            }
        }
        for (int i = 0; i < arry.Count; i++)//remove另一种方式，
        {
          
             // Each earlier removal shifts later items one place left, so the stored index is
             // reduced by the number already removed. For [A, null, B, null], the indices are [1,
             // 3]. Removing 1 gives [A, B, null], then removing 3-1=2 gives [A, B].
             enemys.RemoveAt(arry[i]-i);
         }
        
    }
  
    
}
