/*
 * Controls one of two linked player characters. The active one reads movement, interaction on
 * Space and inventory on I, and moves by velocity; the inactive one is pinned each physics step to
 * the other player's position, offset by timeZone along x. Interactables report themselves through
 * AddInteractable, NewDistance and RemoveInteractable, and the controller keeps only the nearest
 * one for Space to use. Input is ignored until UnlockMovement is called, and item calls are
 * forwarded to the Inventorybox.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Rigidbody2D rb;
    /// <summary>
    /// 10000 is the no-target distance, so any real object is closer; RemoveInteractable restores
    /// it.
    /// </summary>
    float interactableDistance = 10000;
    InteractableObject interactable;                                                // wird für das nächste Objekt das mit dem Spieler interagieren kann speichern
    float verticalInput;
    float horizontalInput;
    /// <summary>
    /// Starts locked, so the player ignores input until UnlockMovement runs.
    /// </summary>
    bool isLocked = true;
    bool isActivePlayer;

    [SerializeField] private float movementSpeed = 5;
    [SerializeField] private int timeZone;
    [SerializeField] private CameraFollow mainCamera;
    [SerializeField] private PlayerController otherPlayer;
    [SerializeField] private Animator animator;
   [SerializeField] private Inventorybox inventory;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (!isLocked)
        {
            horizontalInput = Input.GetAxisRaw("Horizontal");
            verticalInput = Input.GetAxisRaw("Vertical");

            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (isActivePlayer && interactable != null)
                {
                    interactable.Use();
                }
            }

            if (Input.GetKeyDown(KeyCode.I))
            {
                if(isActivePlayer)
                {
                    inventory.ToggleInventory();
                }
            }

            //animation
            animator.SetFloat("horizontalMovement", horizontalInput);
            animator.SetFloat("verticalMovement", verticalInput);
        }
    }

    private void FixedUpdate()
    {
        if(isActivePlayer)
        {
            // Normalizing keeps diagonal speed equal to straight speed; with no input, the zero
            // vector gives zero velocity.
            rb.velocity = ((Vector2.up * verticalInput) + (Vector2.right * horizontalInput)).normalized * movementSpeed;
        }
        else
        {
            // The inactive body follows the active one; for example, timeZone 3 keeps it 3 units
            // to the right.
            rb.position = otherPlayer.transform.position + (Vector3.right * timeZone);
        }
    }

    public void AddInteractable(InteractableObject newInteractble, float distance)
    {
        // A new trigger replaces the current target only when its distance is smaller. On first
        // entry, an interactable passes its distance field, which is 0 until its OnTriggerStay2D
        // has run.
        if(distance < interactableDistance)
        {
            interactable = newInteractble;
            interactableDistance = distance;
        }
    }

    public void AddItem(Item.ItemType name)
    {
        inventory.AddItem(new Item { itemtype = name });
    }

    public void RemoveInteractable(InteractableObject removedInteractable)
    {
        // Only the current target clears the slot. After that, the next NewDistance from a
        // remaining object is under 10000 and makes that object the target again.
        if(removedInteractable == interactable)
        {
            interactable = null;
            interactableDistance = 10000;
        }
    }

    public void RemoveItem(Item.ItemType name)
    {
        // The inventory removal runs only when the item is present.
        if (inventory.HasItemWithName(name))
        {
            inventory.RemoveItem(name);
        }
    }

    public bool HasItem(Item.ItemType name)
    {
        return inventory.HasItemWithName(name);
    }

    public void NewDistance(InteractableObject movedInteractable, float distance)
    {
        // Tracks the current target's distance as it changes; another object takes over once it is
        // strictly closer. Example: with the target at 1.2 and another object at 0.9, the other
        // object becomes the target.
        if(movedInteractable == interactable)
        {
            interactableDistance = distance;
        }
        else if (distance < interactableDistance)
        {
            AddInteractable(movedInteractable, distance);
        }
    }

    public void ChangeTime()
    {
        mainCamera.ChangeFocus();
    }

    public void ActivatedPlayer()
    {
        isActivePlayer = true;

        // Toggles every BoxCollider2D on this object, so the inactive player touches no
        // interactables.
        BoxCollider2D[] cols = GetComponents<BoxCollider2D> ();
        foreach (BoxCollider2D col in cols)
        {
            col.enabled = true;
        }
    }

    public void DeactivatedPlayer()
    {
        isActivePlayer = false;
        BoxCollider2D[] cols = GetComponents<BoxCollider2D>();
        foreach (BoxCollider2D col in cols)
        {
            col.enabled = false;
        }
    }

    public void LockMovement()
    {
        isLocked = true;
        // Clearing the inputs keeps FixedUpdate from holding the last velocity while locked.
        verticalInput = 0;
        horizontalInput = 0;
    }

    public void UnlockMovement()
    {
        isLocked = false;
    }

    public void WakeUp()
    {
        animator.SetTrigger("IsAwake");
    }

    //Debug
    public bool HasInteractable()
    {
        if(interactable != null)
        {
            return true;
        }
        return false;
    }

    public bool HasTeleported()
    {
        return isActivePlayer;
    }

    public bool HasCollectedItem()
    {
        return inventory.HasItems();
    }
}
