using UnityEngine;

public class Spawner : MonoBehaviour
{
    public float cooldown;
    /// <summary>
    /// Both limits are counted in frames, for example 1800 to 3600 is 30 to 60 seconds at 60 frames
    /// per second.
    /// </summary>
    public float minCooldown = 1800;
    public float maxCooldown = 3600;
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        cooldown = Random.Range(minCooldown, maxCooldown);
    }

    // Update is called once per frame
    void Update()
    {
        if(target == null)
        {
            Debug.Log("Spawner Null: " + this.gameObject);
        }
        if(cooldown <= 0 && target != null)
        {
            Instantiate(target, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
        }
        // This keeps decrementing while target is null, so once a target is set it spawns on the
        // next frame.
        cooldown --;
    }
}
