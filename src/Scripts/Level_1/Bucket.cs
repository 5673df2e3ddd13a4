/*
 * Bucket pickup. The first use adds a bucket to the inventory and clears the sprite, then Update
 * counts down five seconds before deactivating the object.
 */
using UnityEngine;

public class Bucket : TextInteractable
{
    float cooldown = 5;
    bool activated = false;

    // Update is called once per frame
    void Update()
    {
        if (activated)
        {
            if(cooldown > 0)
            {
                cooldown -= Time.deltaTime;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public override void Use()
    {
        // The activated flag prevents a second bucket while the object waits out its cooldown.
        if (!activated)
        {
            player.AddItem(Item.ItemType.bucket);
            gameObject.GetComponent<SpriteRenderer>().sprite = null;
            activated = true;
        }
    }
}
