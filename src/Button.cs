/*
 * Public handlers that load a scene by name or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    public void changeScene(string scene) {
        SceneManager.LoadScene(scene);
    }

    public void exit() {
        Application.Quit();
    }
}
