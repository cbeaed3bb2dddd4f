/*
 * Drives the player: it reads input into a velocity applied in FixedUpdate, runs the speed, fire
 * and vision boosts as flags with frame countdowns, and dispatches item and enemy trigger
 * contacts. Pickups get triggered here, then on their own Update set the boost flags; the particle
 * flags keep one follower particle per active boost, and the follower scripts clear them when the
 * boost ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public int speed = 6;
    /// <summary>
    /// Frames left on the speed boost; held at speedCooldownValue while no boost is active.
    /// </summary>
    public int speedCooldown;
    public int speedCooldownValue = 600;
    public int fireCooldown = 600;
    public int visionCooldown = 600;
    public int score;
    public int highestScore;
    public int currentHighestScore;

    public bool moving;
    public bool speedBoost;
    /// <summary>
    /// particle, particle1, particle2 and particle3 mark that the speed, fire, narrow-vision and
    /// wide-vision followers exist, so each is spawned once per boost.
    /// </summary>
    public bool particle;
    public bool particle1;
    public bool particle2;
    public bool particle3;
    public bool fireBoost;
    public bool visionNegative;
    public bool visionPositive;

    public GameObject speedParticle;
    public GameObject fireParticle;
    public GameObject visionParticle;
    public GameObject visionParticle1;

    public Text scoreText;
    public Animator animator;

    private Rigidbody2D rb;
    private Vector2 moveVelocity;

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        //go to start menu
        if (Input.GetButtonDown("Cancel")) {
            SceneManager.LoadScene("Menu");
        }


        if (Input.GetButton("Horizontal") || Input.GetButton("Vertical")) {
            moving = true;
        }
        else {
            moving = false;
        }

        if (moving == true) {
            animator.SetBool("Running", true);
            animator.SetBool("Idle", false);
        }
        else {
            animator.SetBool("Running", false);
            animator.SetBool("Idle", true);
        }

        //if player has the speed boost item
        if (speedBoost == true) {
            //show boost particles
            if (particle == false) {
                Instantiate(speedParticle, transform.position, Quaternion.identity);
                particle = true;
            }
            speed = 10; //faster movement
            // With the default 600 the boost ends 600 frames after it starts, since the check
            // below runs right after the decrement.
            speedCooldown--;
        }
        else {
            speed = 6; //regular movement
            speedCooldown = speedCooldownValue; //reset speed timer
        }

        if (speedCooldown <= 0 && speedBoost == true) { //reset item effect
            speedBoost = false;
            speedCooldown = speedCooldownValue;
        }

        if (fireBoost == true) {
            if (particle1 == false) {
                Instantiate(fireParticle, transform.position, Quaternion.identity);
                particle1 = true;
            }
            // ShootPoint's PlayerGun fire interval is rewritten every frame: 10 during the fire
            // boost, 25 otherwise.
            GameObject.Find("ShootPoint").GetComponent<PlayerGun>().cooldownValue = 10;
            fireCooldown--;
        } else {
            GameObject.Find("ShootPoint").GetComponent<PlayerGun>().cooldownValue = 25;
        }

        // fireCooldown is not refilled while the boost is off, so picking up a Bullet resets it to
        // 600 in OnTriggerEnter2D.
        if (fireCooldown <= 0) {
            fireBoost = false;
            fireCooldown = 600;
        }

        if (visionNegative == true) {
            if (particle2 == false) {
                Instantiate(visionParticle, transform.position, Quaternion.identity);
                particle2 = true;
            }
            Camera.main.fieldOfView = 60;
            visionCooldown--;
        }

        if (visionPositive == true) {
            if (particle3 == false) {
                Instantiate(visionParticle1, transform.position, Quaternion.identity);
                particle3 = true;
            }
            Camera.main.fieldOfView = 80;
            visionCooldown--;
        }

        // Both vision effects share one countdown; Vision sets one flag and refills it to 600 on
        // pickup.
        if (visionCooldown <= 0) {
            visionNegative = false;
            visionPositive = false;
            visionCooldown = 600;
        }

        // Runs after the reset above, so the field of view returns to 70 on the same frame the
        // countdown ends.
        if (visionPositive == false && visionNegative == false) {
            Camera.main.fieldOfView = 70;
        }

        //UI score text
        if (scoreText != null) {
            scoreText.text = "Score: " + score.ToString();
        }

        //Find movement vector
        Vector2 moveInput = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        // Normalizing keeps diagonal input from moving faster: (1,1) becomes about (0.71,0.71)
        // before scaling by speed.
        moveVelocity = moveInput.normalized * speed;

        currentHighestScore = score;
    }

    private void FixedUpdate() {
        // Movement goes through the Rigidbody2D in the physics step, using the velocity from the
        // latest Update.
        rb.MovePosition(rb.position + moveVelocity * Time.fixedDeltaTime);
    }

    void OnTriggerEnter2D(Collider2D other) {

        //when hitting enemy collider stop their movement
        if (other.tag == "Enemy") {
            // Enemies halt while overlapping the player and resume in OnTriggerExit2D.
            other.GetComponent<EnemyAI>().canMove = false;
        }

        if (other.tag == "EnemyBoss") {
            other.GetComponent<EnemyAI>().canMove = false;
        }

        //restore health on item touch
        if (other.tag == "Heart") {
            // Heals only when health is not exactly 1; GameHandler clamps any overshoot to
            // maxHealth. The Heart is flagged to destroy itself either way.
            if (GameObject.Find("Healthbar").GetComponent<GameHandler>().health != 1) {
                GameObject.Find("Healthbar").GetComponent<GameHandler>().health += other.GetComponent<Heart>().boostAmount;
            }
            other.GetComponent<Heart>().destroy = true;
        }
        //activate shoe item
        if (other.tag == "Shoe") {
            other.GetComponent<Shoe>().triggered = true;
        }
        //activate bullet item
        if (other.tag == "Bullet") {
            other.GetComponent<Bullet>().triggered = true;
            fireCooldown = 600;
        }
        if (other.tag == "Illuminati") {
            other.GetComponent<Illuminati>().triggered = true;
        }
        // A Vision pickup is ignored while either vision effect is active, so it stays in the
        // scene.
        if (other.tag == "Vision" && visionNegative == false && visionPositive == false) {
            other.GetComponent<Vision>().triggered = true;
        }

        //Collide with portal
        if (other.gameObject.name == "Portal") {
            SceneManager.LoadScene("Menu");
        }
    }

    private void OnTriggerExit2D(Collider2D other) {
        //resume enemies if player disengages
        if (other.tag == "Enemy") {
            other.GetComponent<EnemyAI>().canMove = true;
        }

        if (other.tag == "EnemyBoss") {
            other.GetComponent<EnemyAI>().canMove = true;
        }
    }
}
