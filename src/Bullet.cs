/*
 * Pickup that, once the player touches it, switches on the player's fire boost, leaves a particle
 * effect and removes itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public bool triggered = false;

    public GameObject particle;

    // Update is called once per frame
    void Update()
    {
        if (triggered == true) {
            GameObject.Find("Player").GetComponent<PlayerController>().fireBoost = true;
			Instantiate(particle, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
