using UnityEngine;

public class DrawLine1 : MonoBehaviour
{
    // Use this for initialization

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hitInfo;
        // The red line shows only in debug drawing, each frame, for hits within 10 units.
        if (Physics.Raycast(transform.position, forward, out hitInfo, 10))
        {
            Debug.DrawLine(transform.position, hitInfo.point, Color.red);
        }
    }
}
