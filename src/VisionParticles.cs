/*
 * Follower particle that tracks the player during a vision effect and destroys itself once neither
 * vision flag is set.
 */
using UnityEngine;

public class VisionParticles : MonoBehaviour
{
    public Transform target;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Player").GetComponent<PlayerController>().visionNegative == false && GameObject.Find("Player").GetComponent<PlayerController>().visionPositive == false) {
            // Clearing both particle flags lets PlayerController spawn a fresh follower the next
            // time a vision effect starts.
            GameObject.Find("Player").GetComponent<PlayerController>().particle2 = false;
            GameObject.Find("Player").GetComponent<PlayerController>().particle3 = false;
            Destroy(this.gameObject);
        }
        else {
            transform.position = target.transform.position;
        }
    }
}
