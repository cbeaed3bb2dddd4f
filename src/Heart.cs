using UnityEngine;

/// <summary>
/// Health pickup. PlayerController adds boostAmount to health and then sets destroy.
/// </summary>
public class Heart : MonoBehaviour
{
    public float minBoost = 0.1f;
    public float maxBoost = 0.3f;
    public float boostAmount;

    public bool destroy;

    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        // Heal is rolled once at spawn, between 0.1 and 0.3 of a full bar with the defaults.
        boostAmount = Random.Range(minBoost, maxBoost);
    }

    // Update is called once per frame
    void Update()
    {
        // The explosion is removed after 2 s on its own, even though the heart is gone.
        if (destroy == true) {
            GameObject explode = Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(explode, 2);
            Destroy(this.gameObject);
        }
    }
}
