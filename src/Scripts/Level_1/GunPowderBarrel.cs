/*
 * Barrel that must first be pushed aside. The first use moves it and its twin to a fixed spot and
 * places the player beside it, and later uses fill an empty bucket with gunpowder. Reactor toggles
 * its cable through ActivateCabel. Once the barrel has been moved and power is on, it explodes,
 * tells the reactor, shows both holes, hides the rubble and the other barrel, then deactivates
 * itself after 0.35 seconds.
 */
using UnityEngine;

public class GunPowderBarrel : TextInteractable
{
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject otherBarrel;
    [SerializeField] private Reactor reactor;
    [SerializeField] private GameObject hole1;
    [SerializeField] private GameObject hole2;
    [SerializeField] private GameObject rubble;
    float explodeTime = 0.35f;
    bool hasBeenMoved = false;
    bool shouldExplode = false;
    bool exploded = false;
    private void Update()
    {
        if(exploded)
        {
            if(explodeTime > 0)
            {
                explodeTime -= Time.deltaTime;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    public override void Use()
    {
        if (!hasBeenMoved)
        {
            // With power running, the barrel refuses to move.
            if (shouldExplode)
            {
                text = "I shouldn't move the barrel now. With the Electricity running, it would blow me up as well.";
                textField.OpenText(text);
            }
            else
            {
                transform.localPosition = new Vector3(-8.75f, -7.5f, 0);
                otherBarrel.transform.localPosition = new Vector3(-8.75f, -7.5f, 0);
                // Uses transform.position after the move, so the player lands one unit right of
                // the barrel's new spot.
                player.transform.position = transform.position + Vector3.right;
                hasBeenMoved = true;
            }
        }
        else
        {
            if (player.HasItem(Item.ItemType.bucket))
            {
                player.RemoveItem(Item.ItemType.bucket);
                player.AddItem(Item.ItemType.bucket_gunpowder);
                text = "This Barrel is full of Gunpowder. I took some.";
            }
            else
            {
                text = "This Barrel is full of Gunpowder.";
            }
            textField.OpenText(text);
        }
    }

    private void Explode()
    {
        exploded = true;
        reactor.Exploded();
        animator.SetTrigger("explode");
        otherBarrel.SetActive(false);
        hole1.SetActive(true);
        hole2.SetActive(true);
        rubble.SetActive(false);
    }

    public void ActivateCabel()
    {
        // Each call flips the power flag, so calls must pair with the reactor switching on and
        // off; an explosion happens only when the flag turns on after the move.
        shouldExplode = !shouldExplode;
        if (hasBeenMoved && shouldExplode)
            Explode();
    }
}
