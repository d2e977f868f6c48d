/*
 * Backs one buildable map tile. BuildTurret stores a TurretDate and spawns its base prefab. Each
 * upgrade method replaces the current turret object with the next tier's prefab from that stored
 * data, and DestroyTurrct removes the turret. Because the tier prefabs are read from turretData,
 * BuildTurret must run before any upgrade call. Every spawn also places a short-lived effect
 * object on the tile, and mouse hover darkens the tile until the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MapCube : MonoBehaviour {
    //建造
    [HideInInspector]
    public GameObject turretGo;
    //建塔特效
    public GameObject effctsPrefab;
    
    Renderer render;
    /// <summary>
    /// BuildTurret resets isUpgrade to false, and nothing else in this class writes it.
    /// </summary>
    [HideInInspector]
    //能否升级
    public bool isUpgrade = false;
    //升级后的数据
    [HideInInspector]
    public TurretDate turretData;
    //炮塔升级等级
    [HideInInspector]
    public int UpgradeLevel = 0;
    //储存getcomponent
    public static MapCube turretClass;
    void Start () {
        // The cached renderer is used by both hover handlers to recolour the tile.
        render = GetComponent<Renderer>();
        // Every tile assigns itself to this shared static, so with several tiles it refers to
        // whichever tile ran Start last.
        turretClass = this;
    }
    //建塔方法，草地上
    public void BuildTurret(TurretDate turretData)
    {
        this.turretData = turretData;
        isUpgrade = false;
        // The turret is spawned at the tile's position with no rotation and is not parented to the
        // tile.
        turretGo = Instantiate(turretData.turretPrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        // The build effect is removed after 1 second, while upgrade and destroy effects last 1.5
        // seconds.
        Destroy(effctIns, 1f);
    }
    /// <summary>
    /// Last step of the chain: tier 8 becomes tier 9, using turret9UpgeadePrefab.
    /// </summary>
    public void Upgrade8Turret()
    {
        UpgradeLevel = 9;
       
        // The old turret has to be destroyed before turretGo is overwritten, or it would stay in
        // the scene with nothing referencing it.
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret9UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade7Turret()
    {
        UpgradeLevel = 8;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret8UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade6Turret()
    {
        UpgradeLevel = 7;

        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret7UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade5Turret()
    {
        UpgradeLevel = 6;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret6UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade4Turret()
    {
        UpgradeLevel = 5;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret5UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade3Turret()
    {
        UpgradeLevel = 4;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret4UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade2Turret()
    {
        UpgradeLevel = 3;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret3UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    public void Upgrade1Turret()
    {
        UpgradeLevel = 2;

        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret2UpgeadePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    /// <summary>
    /// First upgrade step, from level 0 to 1. Each UpgradeNTurret then sets level N+1 and spawns
    /// turret(N+1)'s prefab; for example, Upgrade3Turret sets 4 and uses turret4UpgeadePrefab. None
    /// of these methods reads UpgradeLevel, so the caller must pick the one that matches the
    /// current tier.
    /// </summary>
    public void UpgradeTurret()
    {
        UpgradeLevel = 1;
        
        Destroy(turretGo);
        turretGo = Instantiate(turretData.turret1UpgradePrefab, transform.position, Quaternion.identity);
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    //销毁炮塔
    public void DestroyTurrct()
    {
        // Once destroyed, turretGo compares equal to null under Unity's object comparison, so
        // OnMouseEnter treats the tile as empty again. turretData is left as it was.
        Destroy(turretGo);
        UpgradeLevel = 0;
        
        GameObject effctIns = Instantiate(effctsPrefab, transform.position, Quaternion.identity);
        Destroy(effctIns, 1.5f);
    }
    private void OnMouseEnter()
        {
            // An empty tile is darkened only when the pointer is not over a UI element. The next
            // check darkens an occupied tile regardless of the UI.
            if (turretGo == null && !EventSystem.current.IsPointerOverGameObject())
            {
                render.material.color = Color.black;

            }
        if (turretGo != null)
        {
            render.material.color = Color.black;
        }
        }
        void OnMouseExit()
       {
           // Leaving always restores white, whichever branch tinted the tile.
           render.material.color = Color.white;
       }
    
      
}
