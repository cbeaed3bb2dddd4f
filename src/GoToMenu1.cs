using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lets Cancel (Escape by default) leave a scene that has no PlayerController.
/// </summary>
public class GoToMenu1 : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        //go to start menu
        if (Input.GetButtonDown("Cancel")) {
            SceneManager.LoadScene("Menu");
        }
    }
}
