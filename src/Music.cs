using UnityEngine;
[System.Serializable]
public class Music : MonoBehaviour
{

    public AudioSource enemy1, enemy2;
    public static Music music;
    // Start is called before the first frame update
    void Start()
    {
        // Both fields get the same AudioSource on this object.
        enemy1 = GetComponent<AudioSource>();
        enemy2 = GetComponent<AudioSource>();
    }
}
