/*
 * Base for spawned panels; it holds the player and text box that the panel unlocks and closes when
 * dismissed.
 */
using UnityEngine;

public class InterfaceObject : MonoBehaviour
{
    public PlayerController player;
    public Textbox textfield;

    public void SetPlayerAndTextBox(PlayerController player, Textbox textfield)
    {
        this.player = player;    
        this.textfield = textfield;
    }
}
