/*
 * Clickable gauge. Once any fuel has been added, each click raises the level by one and fires the
 * animator's pressed trigger; the fuel setters play their animation and enable clicking.
 */
using UnityEngine;

public class FuelGauge : MonoBehaviour
{
    [SerializeField] private Animator animator;
    int state = 0;
    bool hasFuel = false;

    private void OnMouseDown()                                                                          //Something happens when button is pressed
    {
        // The check state <= 8 lets the level reach 9 at most.
        if (state <= 8 && hasFuel)
        {
            state++;
            animator.SetTrigger("pressed");
        }
    }

    public int CurrentState()
    {
        return state;
    }

    public void AddWater()
    {
        animator.SetTrigger("water");
        hasFuel = true;
    }

    public void AddOil()
    {
        animator.SetTrigger("oil");
        hasFuel = true;
    }

    public void AddGunpowder()
    {
        animator.SetTrigger("gunpowder");
        hasFuel = true;
    }
}
