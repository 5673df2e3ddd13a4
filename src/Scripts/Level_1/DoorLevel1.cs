/*
 * Door that, when used while closed, takes the key from the inventory if one is held and shows a
 * message. OpenDoor and CloseDoor, called by Reactor, switch the blocking collider and the
 * animator's open flag.
 */
using UnityEngine;

public class DoorLevel1 : TextInteractable
{
    [SerializeField] private BoxCollider2D doorCollider;
    [SerializeField] private Animator animator;
    bool open = false;
    
    public override void Use()
    {
        if (!open)
        {
            // Using the key only removes it and changes the message; the door opens only through
            // OpenDoor.
            if (player.HasItem(Item.ItemType.key))
            {
                text = "I used the Key. It broke off.";
                player.RemoveItem(Item.ItemType.key);
            }
            else
            {
                text = "The Door is locked";
            }
            textField.OpenText(text);
        }
    }

    public void OpenDoor()
    {
        doorCollider.enabled = false;
        open = true;
        animator.SetBool("open", open);
    }

    public void CloseDoor()
    {
        doorCollider.enabled = true;
        open = false;
        animator.SetBool("open", open);
    }
}
