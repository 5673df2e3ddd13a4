/*
 * Time rift that animates while the player is in its trigger. When used, it asks the player to
 * switch the camera focus and the active player to the other time.
 */
using UnityEngine;

public class TimeRift : InteractableObject
{
    [SerializeField] private TimeRift otherTime;
    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            animator.SetBool("PlayerNear", true);
        }
        else
        {
            animator.SetBool("PlayerNear", false);
        }
    }

    public override void Use()
    {
        player.ChangeTime();
    }
}
