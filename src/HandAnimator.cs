using UnityEngine;

/// <summary>
/// Counts a cooldown down once per frame and feeds it to the animator's "Timer" parameter, so the
/// hand animation restarts every timer frames.
/// </summary>
public class HandAnimator : MonoBehaviour
{
    private Animator animator;

    public float timer = 600;
    public float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        cooldown = timer;
    }

    // Update is called once per frame
    void Update()
    {
        // Reads back last frame's value. Once it drops below zero the countdown restarts from
        // timer.
        if (animator.GetFloat("Timer") < 0) {
            cooldown = timer;
        }

        cooldown--;
        animator.SetFloat("Timer", cooldown);
    }
}
