using UnityEngine;

/// <summary>
/// Makes this object follow the mouse on a menu canvas, and sets OS cursor visibility.
/// </summary>
public class MenuCursor : MonoBehaviour
{
    public bool visible;
    public Vector3 cursorPos;
    
    private Camera cam;

    // Start is called before the first frame update
    void Start()
    {
        // Cursor visibility is global, so it stays as set when the scene changes.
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
        // Screen pixels are used directly, with no world conversion. This fits a screen-space UI
        // object.
        cursorPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f);
        transform.position = cursorPos;
    }
}
