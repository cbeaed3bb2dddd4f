/*
 * Plays the hover clip once on the given audio source.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip hoverSound;

    public void HoverSound() {
        audioSource.PlayOneShot(hoverSound);
    }
}
