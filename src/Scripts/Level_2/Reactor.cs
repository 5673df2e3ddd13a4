/*
 * Reactor placed in one of two time zones, with a static state shared by every instance: 0
 * unfuelled, 1 fuelled, 2 powered. In the past, state 0 opens the control panel, pours whichever
 * filled bucket the player holds and returns an empty one, and success in the panel raises the
 * state to 1. A further use powers the cable and opens both doors, and at 2 it switches them off
 * unless the cable exploded. In the present, states 0 and 1 only show a message.
 */
using UnityEngine;

public class Reactor : InterfaceInteractable
{
    static protected int state = 0;
    [SerializeField] private GunPowderBarrel barrel;
    [SerializeField] private DoorLevel1 door1;
    [SerializeField] private DoorLevel1 door2;
    [SerializeField] private bool presentTime;
    private bool exploded;

    // Both reactors share the state; each load of the level starts it over
    private void Awake()
    {
        state = 0;
    }

    public override void Use()
    {
        switch(state)
        {
            case 0:
                {
                    // Text set in the switch is shown by the OpenText call after it.
                    if (presentTime)
                    {
                        text = "It doesn't seem to work.";
                    }
                    else
                    {
                        player.LockMovement();
                        textField.OpenInterface();
                        instance = Instantiate(InterfacePrefab, player.transform.position + Vector3.back * 5, Quaternion.identity);
                        instance.GetComponent<Reactor_panel>().SetReactor(this);
                        instance.SetPlayerAndTextBox(player, textField);
                        // Checks water, then oil, then gunpowder, so with several filled buckets
                        // only the first one found is poured.
                        if (player.HasItem(Item.ItemType.bucket_water))
                        {
                            instance.GetComponent<Reactor_panel>().BucketContent("water");
                            player.RemoveItem(Item.ItemType.bucket_water);
                        }
                        else if (player.HasItem(Item.ItemType.bucket_oil))
                        {
                            instance.GetComponent<Reactor_panel>().BucketContent("oil");
                            player.RemoveItem(Item.ItemType.bucket_oil);
                        }
                        else if (player.HasItem(Item.ItemType.bucket_gunpowder))
                        {
                            instance.GetComponent<Reactor_panel>().BucketContent("gunpowder");
                            player.RemoveItem(Item.ItemType.bucket_gunpowder);
                        }
                        else
                        {
                            // NoFuel shows its own message and destroys the panel; the return
                            // skips handing back an empty bucket.
                            instance.GetComponent<Reactor_panel>().NoFuel();
                            return;
                        }
                        player.AddItem(Item.ItemType.bucket);
                    }
                    break;
                }

            case 1:
                {
                    if (presentTime)
                    {
                        text = "I think I can see Fuel in the Tank, but it's still not working. I think the Machine is broken.";
                    }
                    else
                    {
                        // Turning the barrel's cable on can make it explode at once if it has been
                        // moved.
                        barrel.ActivateCabel();
                        state++;
                        door1.OpenDoor();
                        door2.OpenDoor();
                        text = "The Door is open. I should be able to leave now.";
                    }
                    break;
                }

            case 2:
                {
                    // exploded is set by the barrel through Exploded; after that, power can't be
                    // switched off and the state stays 2.
                    if (!exploded)
                    {
                        barrel.ActivateCabel();
                        state--;
                        door1.CloseDoor();
                        door2.CloseDoor();
                        text = "I turned the Electricity off again.";
                    }
                    else
                    {
                        text = "The Cable is destroyed. There is no use in trying to reactivating it.";
                    }
                    break;
                }
        }

        // In the past at state 0, the panel handles all messages, so OpenText is skipped; every
        // other case shows the text.
        if(state != 0 || presentTime)
        textField.OpenText(text);
    }

    public void Exploded()
    {
        exploded = true;
    }

    public void ReactorReactivated()
    {
        // Called by Reactor_panel on success, moving the state from 0 to 1.
        state++;
    }
}
