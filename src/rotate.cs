using UnityEngine;

public class rotate : MonoBehaviour
{
    public bool rot;

    /// <summary>
    /// The target is 180 degrees about Y.
    /// </summary>
    Quaternion Angle_180 = Quaternion.Euler(0f, 180.0f, 0f);

    public Quaternion currentAngle;
    public float speed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Input is read once a frame: a fixed step may run several times in a frame, or not at all.
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            rot = true;
        }
    }
    void FixedUpdate()
    {
        if (rot)
        {
            // Slerp moves a fixed fraction toward the target each step, easing in. rot is never
            // reset.
            transform.rotation = Quaternion.Slerp(transform.rotation, Angle_180, speed);
        }
    }
}
