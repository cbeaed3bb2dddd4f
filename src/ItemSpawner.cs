/*
 * Spawns one of nine item prefabs at this position after a random frame countdown, then picks the
 * next item and countdown. The countdown drops by one each frame, so timing depends on frame rate.
 */
using UnityEngine;

public class ItemSpawner : MonoBehaviour
{
    public int minCooldown = 1200;
    public int maxCooldown = 3600;
    public int cooldown;

    public int minItems = 1;
    public int maxItems = 9;
    public int item;

    /// <summary>
    /// Prefabs chosen by the value of item, 1 through 9.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject item6;
    public GameObject item7;
    public GameObject item8;
    public GameObject item9;

    // Start is called before the first frame update
    void Start()
    {
        // Int Random.Range excludes its upper bound, hence the +1: with the defaults this yields 1
        // to 9.
        item = Random.Range(minItems, maxItems+1);
        // Here the upper bound is not raised, so cooldown lies from 1200 to 3599 frames.
        cooldown = Random.Range(minCooldown, maxCooldown);
    }

    // Update is called once per frame
    void Update()
    {
        // Only the branch matching item spawns; each branch rerolls item, but it also resets
        // cooldown to at least 1200 with the defaults, so a later branch cannot spawn in the same
        // frame.
        if (item == 1 && cooldown <= 0) {
            Instantiate(item1, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 2 && cooldown <= 0) {
            Instantiate(item2, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 3 && cooldown <= 0) {
            Instantiate(item3, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 4 && cooldown <= 0) {
            Instantiate(item4, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 5 && cooldown <= 0) {
            Instantiate(item5, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 6 && cooldown <= 0) {
            Instantiate(item6, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 7 && cooldown <= 0) {
            Instantiate(item7, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 8 && cooldown <= 0) {
            Instantiate(item8, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        if (item == 9 && cooldown <= 0) {
            Instantiate(item9, transform.position, Quaternion.identity);
            cooldown = Random.Range(minCooldown, maxCooldown);
            item = Random.Range(minItems, maxItems+1);
        }

        // The decrement runs after the checks, so a cooldown of 1200 spawns the next item 1200
        // frames after the last.
        cooldown--;
    }
}
