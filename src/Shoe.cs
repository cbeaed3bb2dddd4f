/*
 * Pickup that, once touched by the player, turns on the player's speed boost, shows a two-second
 * explosion and removes itself.
 */
using UnityEngine;

public class Shoe : MonoBehaviour
{
    public bool triggered = false;

    public GameObject explosion;

    // Update is called once per frame
    void Update()
    {
        if (triggered == true) {
            GameObject.Find("Player").GetComponent<PlayerController>().speedBoost = true;
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(explode, 2);
			Destroy(this.gameObject);
        }
    }
}
