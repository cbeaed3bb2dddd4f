using UnityEngine;

/// <summary>
/// Plays the sound once this object has no children left.
/// </summary>
public class DeathSound : MonoBehaviour
{
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so Play restarts each frame while the condition holds.
        if (transform.childCount <= 0) {
            audioSource.Play();
        }
    }
}
