/*
 * Pickup that, when triggered, spawns a particle, adds a flash under the object tagged Canvas,
 * destroys every object tagged Enemy and then itself.
 */
using UnityEngine;

public class Illuminati : MonoBehaviour
{
    public bool triggered = false;

    public GameObject particle;

    public bool canTrigger = true;

    public GameObject flash; 

    public Transform canvas;
    

    // Update is called once per frame
    void Update()
    {
        if (triggered == true && canTrigger == true) {
            // Cleared first so the effect runs only once even if triggered stays true.
            canTrigger = false;
            canvas = GameObject.FindWithTag("Canvas").transform;
			Instantiate(particle, transform.position, Quaternion.identity);
            Instantiate(flash, new Vector3(0,0,0), Quaternion.identity).transform.SetParent(canvas.transform);
            foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
                Destroy(enemy);
            }
            Destroy(this.gameObject);
        }
    }
}
