using UnityEngine;

public class PlayerGun : MonoBehaviour
{
    public int cooldown;
    public int cooldownValue = 25;
    public GameObject bullet;
    public AudioClip shootSound;
    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        // Starting full blocks a shot in the first frames after spawning.
        cooldown = cooldownValue;
    }

    // Update is called once per frame
    void Update()
    {
        // cooldown counts frames, not seconds, so the fire rate follows the frame rate. Firing
        // resets it, and this same frame's decrement then brings it to 24.
        if(Input.GetButton("Fire") && cooldown <= 0)
        {
            cooldown = cooldownValue;
            Instantiate(bullet, transform.position, Quaternion.identity);
            audioSource.pitch = Random.Range(0.8f, 1f);
            audioSource.PlayOneShot(shootSound);
        }
        // Stops at zero so the counter rests there until the next shot.
        if(cooldown != 0)
        {
            cooldown--;
        }
    }
}
