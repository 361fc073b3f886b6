/*
 * Keeps a static handle to itself and reports whether the pointer is over a collider in the chosen
 * layers as seen by the UI camera.
 */
using UnityEngine;

public class MyUICamera : MonoBehaviour
{
    public static MyUICamera instance;

    private Camera myCamera;
    private Ray ray;
    private RaycastHit hit;
    public LayerMask layer;

    void Awake()
    {
        instance = this;
        this.myCamera = UICamera.mainCamera;
    }

    public bool IsOverUI()
    {
        // Returns false if no UI camera existed at Awake; rays reach only 100 units.
        if (this.myCamera)
        {
            this.ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(this.ray, out this.hit, 100, this.layer)) return true;
        }

        return false;
    }
}
