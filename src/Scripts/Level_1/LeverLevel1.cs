/*
 * Three-position lever cycled by mouse clicks. It goes from 0 to 1 to 2, then back through 1 to 0,
 * setting the animator's direction flag and pressed trigger.
 */
using UnityEngine;

public class LeverLevel1 : MonoBehaviour
{
    [SerializeField] private Animator animator;
    int state = 0;
    /// <summary>
    /// goRight holds the direction at the middle position and is set on leaving either end.
    /// Example: clicks from 0 give states 1, 2, 1, 0, 1.
    /// </summary>
    bool goRight = true;

    private void Awake()
    {
        animator.SetBool("goRight", true);
    }

    private void OnMouseDown()                                                                          //Something happens when lever is pressed
    {
        switch (state)
        {
            case 0:
            {
                state++;
                goRight = true;
                animator.SetBool("goRight", goRight);
                animator.SetTrigger("pressed");
                break;
            }
            case 1:
            {
                if (goRight)
                {
                    state++;
                }
                else
                {
                    state--;
                }
                animator.SetTrigger("pressed");
                break;
            }
            case 2:
            {
                state--;
                goRight = false;
                animator.SetBool("goRight", goRight);
                animator.SetTrigger("pressed");
                break;
            }
            default:
                break;
        }
    }
    public int CurrentState()
    {
        return state;
    }
}
