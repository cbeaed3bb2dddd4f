/*
 * Player projectile aimed at the mouse position at spawn time; it flies straight while spinning,
 * damages an enemy's Health on hitting its hitbox, and explodes on borders.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour
{   
    public float speed = 15;
    public float minDamage = 20;
    public float maxDamage = 40;
    public float destroyDelay = 0.02f;
    public float rotateSpeed = 400;

    public Vector3 mousePos;
    public Vector2 direction;
    public Rigidbody2D rb;
    public GameObject explosion;
    public GameObject destroySFX;
    public AudioClip soundEffect;

    private Camera cam;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        rb = GetComponent<Rigidbody2D>();
        // The z of 10 is the distance from the camera at which the screen point is placed.
        mousePos = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

        // The aim is fixed once, so moving the mouse later does not steer the bullet; normalizing
        // keeps the speed at 15 for any distance.
        direction = (mousePos - transform.position).normalized * speed;
        rb.velocity = new Vector2(direction.x, direction.y);

        Destroy(this.gameObject, 20);
    }

    void Update()
    {
        transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other) {

        //If hitting an emeny
        if (other.tag == "EnemyHitbox" && other.tag != null) {
            //update health and destroy
            other.GetComponentInParent<Health>().health -= Random.Range(minDamage, maxDamage);
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Instantiate(destroySFX, transform.position, Quaternion.identity);
            Destroy(explode, 2);
            // Removal waits destroyDelay seconds, 0.02 by default, after the hit.
            Destroy(this.gameObject, destroyDelay);
        }

        if (other.tag == "Border" && other.tag != null) {
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Instantiate(destroySFX, transform.position, Quaternion.identity);
            Destroy(explode, 2);
            Destroy(this.gameObject, destroyDelay);
        }

        if (other.tag == "MapBorder") {
            // MapBorder removes the bullet at once, with no explosion or sound.
            Destroy(gameObject, 0);
        }
    }
}
