/*
 * Spawns the bullet prefab every cooldownValue frames; the countdown drops per frame, not per
 * second, so 180 means 180 frames.
 */
using UnityEngine;

public class EnemyGun : MonoBehaviour
{

    public float cooldownValue = 180;
    public float cooldown;

    public GameObject bullet;

    // Start is called before the first frame update
    void Start()
    {
        cooldown = cooldownValue;
    }

    void Update() {
        if (cooldown <= 0) {
            Instantiate(bullet, transform.position, Quaternion.identity);
            cooldown = cooldownValue;
        }

        cooldown--;
    }
}
