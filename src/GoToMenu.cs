using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Returns to the menu after a fixed number of frames. 300 is about 5 s at 60 fps.
/// </summary>
public class GoToMenu : MonoBehaviour
{
    public int cooldown = 300; 

    // Update is called once per frame
    void Update()
    {
        // LoadScene is called every frame from then until the scene changes.
        if (cooldown <= 0)
            SceneManager.LoadScene("Menu");

        cooldown--;
    }
}
