using UnityEngine;

public class RotateThis : MonoBehaviour
{
    [SerializeField]
    float Xvalue, YValue, Zvalue;
    Vector3 Rotate;
    // Start is called before the first frame update
    void Start()
    {
        // Read once, so inspector changes after Start have no effect.
        Rotate = new Vector3(Xvalue, YValue, Zvalue);
    }

    // Update is called once per frame
    void Update()
    {
        // Values are degrees per second, since the step is scaled by frame time.
        transform.Rotate(Rotate * Time.deltaTime);
    }
}
