using UnityEngine;

/// <summary>
/// Puts this object at the mouse position in world space, as an aiming cursor.
/// </summary>
public class PlayerCursor : MonoBehaviour
{
    public bool visible;

    public Vector3 cursorPos;

    private Camera cam;

    // Start is called before the first frame update
    void Start()
    {
        if (visible == true) {
            Cursor.visible = true;
        }
        else {
            Cursor.visible = false;
        }
        
        cam = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        // The 10-unit depth assumes the camera sits 10 units from the play plane, the same as
        // PlayerBullet's aiming.
        cursorPos = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
        transform.position = cursorPos;
    }
}
