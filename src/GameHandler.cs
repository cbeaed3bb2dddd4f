/*
 * Holds player health, clamps it to maxHealth each frame and passes it to the healthbar, which
 * uses it as the bar's width scale.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour
{
    public float maxHealth = 1;

    public float health;
    public float minHealth;

    [SerializeField] private Healthbar healthbar;

    // Update is called once per frame
    void Update()
    {
        //set healthbar
        if (health >= minHealth) {
            healthbar.SetSize(health);
        }
        if (health > maxHealth) {
            health = maxHealth;
        }
    }
}
