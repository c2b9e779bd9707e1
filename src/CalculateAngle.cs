using UnityEngine;

public class CalculateAngle : MonoBehaviour
{

    public Transform p1;
    public Transform p2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Angle in degrees from p1 to p2, from -180 to 180. p2 directly above p1 gives 90.
        float angle = Mathf.Atan2(p2.position.y - p1.position.y, p2.position.x - p1.position.x) * 180 / Mathf.PI;
        print(angle);
    }
}
