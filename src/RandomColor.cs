using UnityEngine;

/// <summary>
/// Tints the sprite with one of three colours, chosen once at start.
/// </summary>
public class RandomColor : MonoBehaviour
{
    public int color;
    public Color color1;
    public Color color2;
    public Color color3;

    private SpriteRenderer renderer;
    
    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<SpriteRenderer>();

        // The integer upper bound is excluded, so color is 1, 2 or 3.
        color = Random.Range(1, 4);
    }

    // Update is called once per frame
    void Update()
    {   
        // The colour is reapplied every frame, which overrides any other change to the sprite
        // colour.
        if (color == 1) {
            renderer.color = color1;
        }

        if (color == 2) {
            renderer.color = color2;
        }

        if (color == 3) {
            renderer.color = color3;
        }
    }
}
