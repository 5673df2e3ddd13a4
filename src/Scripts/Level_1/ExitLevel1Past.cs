/*
 * While the player is inside the trigger, each frame puts them two units above this exit and
 * reopens the refusal text in the Textbox.
 */
using UnityEngine;

public class ExitLevel1Past : TextInteractable
{
    // Update is called once per frame
    void Update()
    {
        if (player != null)
        {
            player.transform.position = transform.position + Vector3.up * 2;
            text = "I can't leave. Something is pulling me back. The harder I try to move, the harder it pulls me back.";
            textField.OpenText(text);
        }
    }

    public override void Use()
    {}
}
