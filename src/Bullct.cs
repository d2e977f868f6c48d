/*
 * Flies a projectile at the Transform set by SetTarget, re-aiming every frame, damages the Enemy
 * on it within 1.5 units, and on a hit or a vanished target leaves a one-second explosion effect.
 */
using UnityEngine;

public class Bullct : MonoBehaviour
{
    private Transform target;
    public int demage = 50;
    public float Bullctspeed = 60f;
    public GameObject explosionEffectPrefab;
    float juli = 1.5f;

    public static Bullct bullct;
   

   
    public void SetTarget(Transform _target)
    //得到目标
    {
        target = _target;
    }
    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            BulictDie();
            return;
        }
        //子弹向目标飞 
        transform.LookAt(target.position);
        transform.Translate(Vector3.forward * Bullctspeed * Time.deltaTime);

        // At 60 units a second, a 60 fps frame moves 1 unit, under the 1.5 hit distance.
        if ((target.position - transform.position).magnitude < juli)
        {
            //造成伤害
            target.GetComponent<Enemy>().TakeDamage(demage);
            BulictDie();

        }
    
    }
     // 子弹攻击效果
    void BulictDie()
    {
        GameObject effecct = Instantiate(explosionEffectPrefab, transform.position, transform.rotation);
        Destroy(effecct, 1f);
        Destroy(gameObject);
        
        
    }
}
