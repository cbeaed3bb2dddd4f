/*
 * Pickup that, once triggered, randomly gives the player either the field of view 60 or the field
 * of view 80 effect, spawns a particle and removes itself.
 */
using UnityEngine;

public class Vision : MonoBehaviour
{
    public int value;
    public bool triggered = false;
    public Camera camera;
    public GameObject particle;

    // Start is called before the first frame update
    void Start()
    {
        camera = Camera.main;
        // Int Random.Range excludes 3, so value is 1 or 2 with equal odds.
        value = Random.Range(1, 3);
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered == true) {
            if (value == 1) {
                // Each branch sets one flag and clears the other, so only one effect is active
                // after pickup, and it refills the shared 600-frame countdown.
                GameObject.Find("Player").GetComponent<PlayerController>().visionNegative = true;
                GameObject.Find("Player").GetComponent<PlayerController>().visionPositive = false;
                GameObject.Find("Player").GetComponent<PlayerController>().visionCooldown = 600;
            }

            if (value == 2) {
                GameObject.Find("Player").GetComponent<PlayerController>().visionNegative = false;
                GameObject.Find("Player").GetComponent<PlayerController>().visionPositive = true;
                GameObject.Find("Player").GetComponent<PlayerController>().visionCooldown = 600;
            }

            Instantiate(particle, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
