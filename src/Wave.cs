/*
 * Serializable wave record: one enemy prefab, a count and a rate.
 */
using UnityEngine;

[System.Serializable]
public class Wave {
    public GameObject enemyPrefab;
    public int count;
    public float rate;
    
    
}
