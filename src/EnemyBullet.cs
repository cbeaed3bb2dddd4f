/*
 * Enemy projectile fired at where the player stands at spawn time; it flies in a straight line
 * while spinning, and on hitting the player hitbox or a border it explodes, plays a sound and is
 * removed.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float speed = 8;
    public float rotateSpeed = 500;
    public float minDamage = 0.03f;
    public float maxDamage = 0.08f;
    public float delay = 0.05f;

    public Transform target;
    public Vector2 direction;
    public Rigidbody2D rb;
    public GameObject explosion;
    public GameObject destroySFX;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        target = GameObject.FindWithTag("Player").transform;

        // The direction is fixed here, so the bullet does not follow a moving player; normalizing
        // before scaling keeps the speed at 8 for any distance.
        direction = (target.transform.position - transform.position).normalized * speed;
        rb.velocity = new Vector2(direction.x, direction.y);

        // Lifetime cap of 20 seconds if nothing is hit.
        Destroy(this.gameObject, 20);
    }

    void Update()
    {
        transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name == "PlayerHitbox") {
            // Takes a random amount between the two damage fields off the health held by the
            // Healthbar object's GameHandler.
            GameObject.Find("Healthbar").GetComponent<GameHandler>().health -= Random.Range(maxDamage, minDamage);
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Instantiate(destroySFX, transform.position, Quaternion.identity);
            Destroy(explode, 2);
            Destroy(this.gameObject, delay);
        }

        if (other.tag == "Border") {
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Instantiate(destroySFX, transform.position, Quaternion.identity);
            Destroy(explode, 2);
            Destroy(this.gameObject, delay);
        }

        // MapBorder removes the bullet at once, with no explosion or sound.
        if (other.tag == "MapBorder") {
            Destroy(gameObject);
        }
    }
}
