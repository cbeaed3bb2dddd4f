/*
 * Moves an enemy straight toward the object tagged Player at a speed picked once per enemy, and
 * mirrors its canMove flag into the Running and Idle animator states.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public float speed;
    public float minSpeed = 1;
    public float maxSpeed = 2;
    public float damage = 0.15f;
    public Transform target;
    public bool canMove = true;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        // Float Random.Range, so with the defaults speed lies anywhere from 1 to 2.
        speed = Random.Range(minSpeed, maxSpeed);
        animator = gameObject.GetComponent<Animator>();
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    void FixedUpdate()
    {
        // PlayerController clears canMove when the player's trigger touches this enemy and sets it
        // again on exit.
        if (canMove) {
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }

        if (canMove == true) {
            animator.SetBool("Running", true);
            animator.SetBool("Idle", false);
        }
        else {
            animator.SetBool("Running", false);
            animator.SetBool("Idle", true);
        }
    }
}
