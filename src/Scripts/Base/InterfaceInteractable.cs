/*
 * Opens a panel prefab when used. It locks the player, moves the text box to its interface
 * position, spawns the panel near the player and hands the panel both references.
 */
using UnityEngine;

public class InterfaceInteractable : TextInteractable
{
    [SerializeField] public InterfaceObject InterfacePrefab;
    public InterfaceObject instance;

    public override void Use()
    {
        if (instance == null)
        {
            player.LockMovement();
            textField.OpenInterface();
            instance = Instantiate(InterfacePrefab, player.transform.position + Vector3.back * 5, Quaternion.identity);
            instance.SetPlayerAndTextBox(player, textField);
        }
    }
}
