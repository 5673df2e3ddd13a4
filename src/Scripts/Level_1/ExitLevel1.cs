using UnityEngine;

public class ExitLevel1 : InteractableObject
{
    // Update is called once per frame
    void Update()
    {
        // While the player is held, it is moved to (0, 500, 0) every frame.
        if (player != null)
        {
            player.transform.position = new Vector3(0, 500, 0);
        }
    }

    public override void Use()
    { }
}
