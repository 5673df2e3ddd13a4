/*
 * Holds up to four items in the order they were added and shows them as sprites in slot objects,
 * sliding the whole box on screen by setting its local position. Adding an item redraws the slots
 * and shows one row for 2.5 seconds, after which Update closes the box. ToggleInventory opens the
 * box to a height that grows with the item count, or closes it again.
 */
using UnityEngine;

public class Inventorybox : MonoBehaviour
{
    /// <summary>
    /// Fixed capacity of four; countitems is the number of filled entries, which sit at indices 0
    /// to countitems-1.
    /// </summary>
    Item[] items = new Item[4];
    [SerializeField] private GameObject[] slots;
    int countitems = 0;
    private float showCooldown = 0f;
    private bool isOnShowCooldown = false;
    private bool showInventory = false;

    // Update is called once per frame
    void Update()
    {
        // While the preview after a pickup runs, this counts it down; when it reaches zero, the
        // box is closed once and the flag is cleared.
        if (showCooldown > 0 && isOnShowCooldown)
            showCooldown -= Time.deltaTime;
        else
        {
            if (isOnShowCooldown)
            {
                isOnShowCooldown = false;
                CloseInventory();
            }
        }
    }

    public void AddItem(Item newItem)
    {
        items[countitems] = newItem;
        countitems++;
        RefreshInventory();
        ShowFirstItem();
    }

    public void RemoveItem(Item.ItemType name)
    {
        bool found = false;
        for (int i = 0; i < countitems - 1; i++)
        {
            if (!found)
            {
                if (items[i].itemtype == name)
                {
                    items[i] = items[i + 1];
                    items[i + 1] = null;
                    found = true;
                }
            }
            else
            {
                if (items[i] == null)
                {
                    items[i] = items[i + 1];
                    items[i + 1] = null;
                }
            }

        }
        countitems--;
        RefreshInventory();
    }

    public bool HasItemWithName(Item.ItemType name)
    {
        for (int i = 0; i < countitems; i++)
        {
            if (items[i].itemtype == name)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasItems()
    {
        if (countitems > 0) return true;
        else return false;
    }

    private void RefreshInventory()
    {
        int slotcount = 0;
        // Slots are filled newest first, so slot 0 gets the last item added. Example with three
        // items: slot 0 shows items[2] and slot 2 shows items[0].
        for (int i = countitems - 1; i >= 0; i--)
        {
            slots[slotcount].GetComponent<SpriteRenderer>().sprite = items[i].GetSprite();
            slotcount++;
        }
    }

    public void ToggleInventory()
    {
        // Pressing the toggle during the preview turns it into a full open view instead of closing
        // it.
        if (showCooldown > 0)
        {
            showCooldown = 0;
            isOnShowCooldown = false;
            showInventory = true;
            ShowInventory();
        }
        else
        {
            if (showInventory)
            {
                showInventory = false;
                CloseInventory();
            }
            else
            {
                showInventory = true;
                ShowInventory();
            }
        }
    }

    private void ShowFirstItem()
    {
        transform.localPosition = new Vector3(-7.8f, -7.97f + 1.49f, 10);
        isOnShowCooldown = true;
        showCooldown = 2.5f;
    }

    public void ShowInventory()
    {
        // The box rises 1.49 units per item from its base of -7.97; with two items y is -4.99.
        transform.localPosition = new Vector3(-7.8f, -7.97f + (1.49f * countitems), 10);
    }

    private void CloseInventory()
    {
        transform.localPosition = new Vector3(-7.8f, -7.675f, 10);
    }
}
