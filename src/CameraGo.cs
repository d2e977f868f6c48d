/*
 * Moves the camera in its local space: WASD axes pan it each frame, and ZoomOut and ZoomIn move it
 * along local up while world height is at most 100 or at least 32.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CameraGo : MonoBehaviour
{

    public float speed =1.0f;
    public float hSpeed = 1.0f;
    public float vSpeed = 1.0f;
    public float mouseSpeed = 1.0f;
    public float kuodaSpeed = 10f;
    public float suoxiaoSpeed = 10f;

    // Update is called once per frame
    void Update()
    {

        //WASD控制
        
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");
        transform.Translate(new Vector3(h * hSpeed,0,v * vSpeed) *Time.deltaTime * speed);
    }
    public void ZoomOut()
    {
        if (transform.position.y <= 100)
        {
            // Example: kuodaSpeed 10 and a 0.02 s frame move it 20 units per call.
            transform.Translate(new Vector3(0, kuodaSpeed, 0) * Time.deltaTime * 100);
        }
        
    }
    public void ZoomIn()
    {
        if (transform.position.y >= 32)
        {
            transform.Translate(new Vector3(0, suoxiaoSpeed, 0) * Time.deltaTime * -100);
        }
    }





}
