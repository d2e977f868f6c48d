/*
 * Serializable per-turret-type record holding a base tier and nine upgrade tiers. Each tier has a
 * prefab, a cost, a damage, a range and a gongjisudu value. Since it is not a component, it is
 * edited inline wherever it is serialized. Within MapCube, only the prefab fields are read:
 * turretPrefab when building, and the tiered prefabs when upgrading.
 */
using UnityEngine;

[System.Serializable]
public class TurretDate {
    /// <summary>
    /// Base tier, spawned by MapCube.BuildTurret at UpgradeLevel 0.
    /// </summary>
    public GameObject turretPrefab;
    public int cost;
    public int Damage;
    public int Range;
    public float gongjisudu;

    /// <summary>
    /// Tier 1, spawned by MapCube.UpgradeTurret, which sets UpgradeLevel to 1.
    /// </summary>
    public GameObject turret1UpgradePrefab;
    public int cost1Upgade;
    public int Level1Damage;
    public int Level1Range;
    public float gongjisudu1;

        /// <summary>
        /// Tier N prefab for N from 2 to 9 is spawned by MapCube's Upgrade(N-1)Turret. For example,
        /// tier 2 comes from Upgrade1Turret.
        /// </summary>
        public GameObject turret2UpgeadePrefab;
    public int cost2Upgada;
    public int Level2Damage;
    public int Level2Range;
    public float gongjisudu2;

    public GameObject turret3UpgeadePrefab;
    public int cost3Upgada;
    public int Level3Damage;
    public int Level3Range;
    public float gongjisudu3;

    public GameObject turret4UpgeadePrefab;
    public int cost4Upgada;
    public int Level4Damage;
    public int Level4Range;
    public float gongjisudu4;

    public GameObject turret5UpgeadePrefab;
    public int cost5Upgada;
    public int Level5Damage;
    public int Level5Range;
    public float gongjisudu5;
    public GameObject turret6UpgeadePrefab;
    public int cost6Upgada;
    public int Level6Damage;
    public int Level6Range;
    public float gongjisudu6;

    public GameObject turret7UpgeadePrefab;
    public int cost7Upgada;
    public int Level7Damage;
    public int Level7Range;
    public float gongjisudu7;


    public GameObject turret8UpgeadePrefab;
    public int cost8Upgada;
    public int Level8Damage;
    public int Level8Range;
    public float gongjisudu8;

    /// <summary>
    /// Tier 9 is the last tier, reached through Upgrade8Turret.
    /// </summary>
    public GameObject turret9UpgeadePrefab;
    public int cost9Upgada;
    public int Level9Damage;
    public int Level9Range;
    public float gongjisudu9;
    
}
