/*
 * Scene holder for item sprites, published as a static instance in Awake so Item can look them up.
 */
using UnityEngine;

public class ItemAsset : MonoBehaviour
{
    public static ItemAsset instance;

    public Sprite key;
    public Sprite bucket;
    public Sprite bucket_water;
    public Sprite bucket_oil;
    public Sprite bucket_gunpowder;

    private void Awake()
    {
        instance = this;
    }
}
