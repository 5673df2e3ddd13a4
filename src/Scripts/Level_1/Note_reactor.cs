/*
 * Reactor note panel: any key unlocks the player, closes the text box and destroys the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Note_reactor : InterfaceObject
{
    private void Update()
    {
        if (Input.anyKeyDown)
        {
            player.UnlockMovement();
            textfield.CloseText();
            Destroy(this.gameObject);
        }
    }
}
