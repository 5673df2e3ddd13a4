/*
 * Oil source: an empty bucket the player carries is swapped for an oil bucket, and a description
 * is shown either way.
 */
using UnityEngine;

public class OilBarrel : TextInteractable
{
    protected override void UseText()
    {
        if(player.HasItem(Item.ItemType.bucket))
        {
            player.RemoveItem(Item.ItemType.bucket);
            player.AddItem(Item.ItemType.bucket_oil);
            text = "This Barrel is full of Oil.\nI took some.";
        }
        else
        {
            text = "This Barrel is full of Oil.";
        }
        textField.OpenText(text);
    }
}
