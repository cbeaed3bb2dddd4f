/*
 * Each frame, reads health from the GameHandler on the object named "Healthbar". When health falls
 * to its minimum and canDie is set, the score and session best are copied from the Player's
 * PlayerController into PlayerPrefs, using keys chosen by mode, and a death scene is loaded.
 * Health is also clamped to its maximum, and the sprite is tinted by health band.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public bool canDie = true;
    public int playerScore;
    public int highestScore;
    public int currentHighestScore;
    public bool easyMode = false;
    public bool normalMode = false;
    public Color color1;
    public Color color2;
    public Color color3;

	// Start is called before the first frame update
	void Start()
    {
        // Only the normal-mode score key is reset here; easy mode writes "Score1".
        PlayerPrefs.SetInt("Score", 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Healthbar").GetComponent<GameHandler>().health <= GameObject.Find("Healthbar").GetComponent<GameHandler>().minHealth && canDie == true)
        {
            if (normalMode == true)
            {
                // If no key is stored yet, the stored best falls back to the field's current
                // value, which is 0 by default.
                highestScore = PlayerPrefs.GetInt("HighestScore", highestScore);
                playerScore = GameObject.Find("Player").GetComponent<PlayerController>().score;
                currentHighestScore = GameObject.Find("Player").GetComponent<PlayerController>().currentHighestScore;

                PlayerPrefs.SetInt("Score", playerScore);
                // Keeps the larger best: with stored 40 and session 55, 55 is written; with
                // session 30, 40 is rewritten.
                if (currentHighestScore > highestScore)
                {
                    PlayerPrefs.SetInt("HighestScore", currentHighestScore);
                }
                else
                {
                    PlayerPrefs.SetInt("HighestScore", highestScore);
                }

                SceneManager.LoadScene("Death");
            }
            if (easyMode == true)
            {
                highestScore = PlayerPrefs.GetInt("HighestScore1", highestScore);
                playerScore = GameObject.Find("Player").GetComponent<PlayerController>().score;
                currentHighestScore = GameObject.Find("Player").GetComponent<PlayerController>().currentHighestScore;

                PlayerPrefs.SetInt("Score1", playerScore);
                if (currentHighestScore > highestScore)
                {
                    PlayerPrefs.SetInt("HighestScore1", currentHighestScore);
                }
                else
                {
                    PlayerPrefs.SetInt("HighestScore1", highestScore);
                }
                SceneManager.LoadScene("Death 1");
            }
            
        }
        if(GameObject.Find("Healthbar").GetComponent<GameHandler>().health > GameObject.Find("Healthbar").GetComponent<GameHandler>().maxHealth)
        {
            GameObject.Find("Healthbar").GetComponent<GameHandler>().health = GameObject.Find("Healthbar").GetComponent<GameHandler>().maxHealth;
        }
        // At exactly 0.6, no branch runs, so the previous color stays. The below-0.3 check runs
        // last and overrides color2.
        if(GameObject.Find("Healthbar").GetComponent<GameHandler>().health > 0.6f)
        {
            GetComponent<SpriteRenderer>().color = color1;
        }
        if(GameObject.Find("Healthbar").GetComponent<GameHandler>().health < 0.6f)
        {
            GetComponent<SpriteRenderer>().color = color2;
        }
        if(GameObject.Find("Healthbar").GetComponent<GameHandler>().health < 0.3f)
        {
            GetComponent<SpriteRenderer>().color = color3;
        }
    }
}
