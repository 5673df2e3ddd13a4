/*
 * Plain data object naming an item by its enum kind. GetSprite maps the kind to the matching
 * sprite on the shared ItemAsset instance, which must have run Awake first.
 */
using UnityEngine; 

public class Item
{
    private string itemName;
    public enum ItemType
    {
        key,
        bucket,
        bucket_water,
        bucket_oil,
        bucket_gunpowder
    }

    public ItemType itemtype;

    public Sprite GetSprite()
    {
        switch(itemtype)
        {
            case ItemType.key:                  return ItemAsset.instance.key;
            case ItemType.bucket:               return ItemAsset.instance.bucket;
            case ItemType.bucket_water:         return ItemAsset.instance.bucket_water;
            case ItemType.bucket_oil:           return ItemAsset.instance.bucket_oil;
            case ItemType.bucket_gunpowder:     return ItemAsset.instance.bucket_gunpowder;
            // No defined enum value reaches this case, but an integer cast outside them gets no
            // sprite.
            default:                            return null;
        }
    }
}
