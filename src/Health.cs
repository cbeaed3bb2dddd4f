using UnityEngine;

/// <summary>
/// Enemy health. Reaching minHealth spawns effects, adds a point and destroys the object.
/// </summary>
public class Health : MonoBehaviour
{    
    public float health;
    public float maxHealth = 1;
    public float minHealth;

    public bool explode = true;
    public bool deathSound = true;

    public GameObject explosion;
    public GameObject deathSFX;

    // Start is called before the first frame update
    void Start()
    {
        health = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps health from going above the cap.
        if (health > maxHealth) {
            health = maxHealth;
        }

        //if health is less then or equal to the minimum
        if (health <= minHealth) {
            //explode ship
            if (explode == true) {
                GameObject explosionObject = Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(explosionObject, 2);
                // Cleared so the explosion spawns once even if Update runs again before the
                // destroy completes.
                explode = false;
            }
            if (deathSound == true) { //death sfx
                Instantiate(deathSFX, transform.position, Quaternion.identity);
            }
            // Needs an object named "Player". Every death adds one point, whatever killed the
            // enemy.
            GameObject.Find("Player").GetComponent<PlayerController>().score++;//score +1
            Destroy(this.gameObject); //destroy enemy
        }
    }
}
