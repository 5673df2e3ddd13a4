/*
 * Reactor control panel spawned by Reactor. It receives the fuel through BucketContent, the player
 * sets the gauge and the lever, and each frame it polls the exit and OK buttons. OK succeeds only
 * with oil, a gauge level of 7 and the lever at 2, which advances the reactor's state; otherwise
 * it builds a message listing what was right and wrong. Either outcome unlocks the player, shows
 * the message and destroys the panel.
 */
using UnityEngine;

public class Reactor_panel : InterfaceObject
{
    [SerializeField] private FuelGauge fuelgauge;
    [SerializeField] private LeverLevel1 lever;
    [SerializeField] private ButtonLevel1 okButton;
    [SerializeField] private ButtonLevel1 exitButton;
    /// <summary>
    /// Fuel name passed in by Reactor; it stays empty if none was given, which counts as wrong
    /// fuel.
    /// </summary>
    string fuel = "";
    string text = " ";
    Reactor reactor;

    // Update is called once per frame
    void Update()
    {
        // Exit discards the poured fuel along with the panel; Reactor has already swapped the
        // filled bucket for an empty one.
        if (exitButton.gotPressed())
        {
            player.UnlockMovement();
            textfield.CloseText();
            Destroy(this.gameObject);
        }


        if (okButton.gotPressed())
        {
            if (lever.CurrentState() == 2 && fuelgauge.CurrentState() == 7 && fuel.Equals("oil"))
            {
                text = "It's working, now I just have to activate the Doorcontrols.";
                reactor.ReactorReactivated();
                // Removes one empty bucket, the one Reactor handed back when the fuel was poured.
                player.RemoveItem(Item.ItemType.bucket);
            }
            else
            {
                if (fuel.Equals("oil"))
                {
                    text = "I added the right Fuel.";
                    if(fuelgauge.CurrentState() == 7)
                    {
                        text += " And also the perfect Amount.";
                    }
                    else
                    {
                        text += " But it was the wrong Amount.";
                    }
                }
                else
                {
                    text = "I added the wrong Fuel.";
                    if (fuelgauge.CurrentState() == 7)
                    {
                        text += " But also the perfect Amount.";
                    }
                    else
                        text += " And it was the wrong Amount.";
                }
                
                if (lever.CurrentState() == 2)
                {
                    text += " The Lever was in the right Position";
                }
                else
                {
                    text += " The Lever was in the wrong Position";
                }
            }
            player.UnlockMovement();
            textfield.OpenText(text);
            Destroy(this.gameObject);
        }
    }
    public void SetReactor(Reactor reactor)
    {
        this.reactor = reactor;
    }

    public void BucketContent(string content)
    {
        switch(content)
        {
            case "water":
                fuelgauge.AddWater();
                break;
            case "oil":
                fuelgauge.AddOil();
                break;
            case "gunpowder":
                fuelgauge.AddGunpowder();
                break;
        }
        fuel = content;
    }

    /// <summary>
    /// Called by Reactor right after spawning when no filled bucket is held; the panel closes at
    /// once with a message.
    /// </summary>
    public void NoFuel()
    {
        player.UnlockMovement();
        text = "I have nothing I could use as Fuel.";
        textfield.OpenText(text);
        Destroy(this.gameObject);
    }
}
