using UnityEngine;

/// <summary>
/// Follows the player while the speed boost lasts, then removes itself.
/// </summary>
public class SpeedParticle : MonoBehaviour
{
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Player").GetComponent<PlayerController>().speedBoost == false) {
            // Clearing the flag lets the next speed boost spawn a new particle.
            GameObject.Find("Player").GetComponent<PlayerController>().particle = false;
            Destroy(this.gameObject);
        }

        else {
            // Follows the player's position, since it is not parented to the player.
            transform.position = target.transform.position;
        }
    }
}
