/*
 * Collects this object's direct children, in hierarchy order, into the static position array
 * during Awake, so other scripts can read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Waypoints : MonoBehaviour {
    public static Transform[] position;
    //炮塔的属性
    public Text paota;
    public static MapCube mapCube;
    void Awake()
    {
        position = new Transform[transform.childCount];
        for (int i = 0; i < position.Length; i++)
        {
            position[i] = transform.GetChild(i);
        }
      
       

    }
}
