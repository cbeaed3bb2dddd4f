/*
 * Shows the last and best scores saved in PlayerPrefs, choosing the key pair by the mode flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathScore : MonoBehaviour
{
    public Text scoreText;
    public Text highestScoreText;

    public bool easyMode;
    public bool normalMode;

    void Start()
    {
        if (normalMode) {
            highestScoreText.text = "Highest Score: " + PlayerPrefs.GetInt("HighestScore").ToString();
            scoreText.text = "Score: " + PlayerPrefs.GetInt("Score").ToString();
        }
        
        // Runs after the normal-mode block, so with both flags set the easy-mode keys win; a
        // missing key reads as 0.
        if (easyMode) {
            highestScoreText.text = "Highest Score: " + PlayerPrefs.GetInt("HighestScore1").ToString();
            scoreText.text = "Score: " + PlayerPrefs.GetInt("Score1").ToString();
        }

    }
}
