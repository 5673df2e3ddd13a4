using UnityEngine;

public class WaterBarrel : TextInteractable
{
    protected override void UseText()
    {
        // An empty bucket is swapped for a water bucket; without one, only the description is
        // shown.
        if (player.HasItem(Item.ItemType.bucket))
        {
            player.RemoveItem(Item.ItemType.bucket);
            player.AddItem(Item.ItemType.bucket_water);
            text = "This Barrel is full of Water.\nI took some.";
        }
        else
        {
            text = "This Barrel is full of Water.";
        }
        textField.OpenText(text);
    }
}
