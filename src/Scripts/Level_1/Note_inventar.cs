/*
 * Note panel that closes on any key: it unlocks the player, closes the text box and destroys
 * itself.
 */
using UnityEngine;

public class Note_inventar : InterfaceObject
{
    private void Update()
    {
        if (Input.anyKeyDown)
        {
            player.UnlockMovement();
            textfield.CloseText();
            Destroy(gameObject);
        }
    }
}
