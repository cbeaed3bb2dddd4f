using UnityEngine;

/// <summary>
/// Follows the player while fireBoost lasts, then removes itself.
/// </summary>
public class BulletParticle : MonoBehaviour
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
        if (GameObject.Find("Player").GetComponent<PlayerController>().fireBoost == false) {
            // Clearing particle1 lets the next fire boost spawn a fresh particle.
            GameObject.Find("Player").GetComponent<PlayerController>().particle1 = false;
            Destroy(this.gameObject);
        }
        else {
            // Follows the player's position each frame, since it is not parented to the player.
            transform.position = target.transform.position;
        }
    }
}
