/*
 * This keeps an on-screen joystick knob inside a circle around its start point and moves the
 * shexiangji object by how far the knob is pushed. Start must run first, because it sets
 * initPosition and DragRadius. OnDragIng moves the knob and OnDragEnd puts it back. Each frame,
 * Update reads the knob's offset from initPosition, so moving the knob back stops the motion.
 */
using UnityEngine;

public class UIjoysticks : MonoBehaviour
{
    public Vector3 initPosition;  //初始位置
    public float DragRadius = 0; //摇杆半径
    public Transform border;
    public GameObject shexiangji;
    // Start is called before the first frame update
    void Start()
    {
        border = GameObject.Find("border").transform;
        initPosition = transform.GetComponentInParent<RectTransform>().position;
        // The radius is the knob's starting distance to the object named border.
        DragRadius = Vector3.Distance(transform.position,border.position);
    }

    public void OnDragIng()
    {
        if (Vector3.Distance(Input.mousePosition, initPosition) < DragRadius) //判断相对于初始点距离,如果小于半径  
        { transform.position = Input.mousePosition; }
        else
        {   //如果大于半径
            Vector3 dir = Input.mousePosition - initPosition;
            // Outside the circle, the knob is held at the edge in the pointer's direction. With
            // initPosition (0,0), pointer (300,400) and radius 100, the knob goes to (60,80).
            transform.position = initPosition + (dir.normalized) * DragRadius;
        }
    }

    public void OnDragEnd()
    {
        transform.position = initPosition;
    }
    void Update()
    {
        // When the offset is over 25 units, shexiangji moves 70 units per second. Screen Y maps to
        // world Z. Each axis is checked on its own, so a diagonal push moves on both.
        if(transform.position.x - initPosition.x > 25)
        {
            shexiangji.transform.Translate(new Vector3(70, 0, 0)*Time.deltaTime, Space.World);
        }
        if (transform.position.x - initPosition.x < -25)
        {
            shexiangji.transform.Translate(new Vector3(-70, 0, 0) * Time.deltaTime, Space.World);
        }
        if (transform.position.y - initPosition.y > 25)
        {
            shexiangji.transform.Translate(new Vector3(0, 0, 70) * Time.deltaTime, Space.World);
        }
        if (transform.position.y - initPosition.y < -25)
        {
            shexiangji.transform.Translate(new Vector3(0, 0, -70) * Time.deltaTime, Space.World);
        }
    }
}
