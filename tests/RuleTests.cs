/*
 * Checks the rules that the playthroughs depend on by calling components directly instead of
 * walking to them. OpenPanel builds the reactor panel from the past reactor's InterfacePrefab and
 * wires it to that reactor, the past player and the text box; clicks by name then reach the
 * panel's parts. Other facts read the text box's private page array by reflection, fill the
 * inventory through AddItem, and start the past reactor through ReactorReactivated.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on
public class RuleTests
{
    // The reactor panel as the past reactor opens it, with this fuel poured in, once the tutorial is quiet
    private static Reactor_panel OpenPanel(Game game, string fuel)
    {
        // WakeUp comes first so that the tutorial's texts are closed before the panel writes its
        // verdict into the shared text box.
        game.WakeUp();
        Reactor reactor = game["PastReactor"].GetComponent<Reactor>();
        Reactor_panel panel = Object.Instantiate(reactor.InterfacePrefab, new Vector3(0, 0, 0), Quaternion.identity).GetComponent<Reactor_panel>();
        panel.SetReactor(reactor);
        panel.SetPlayerAndTextBox(game.level.playerPast, game.level.textbox);
        // A null fuel leaves the panel empty, which the gauge test uses to check that clicks do
        // nothing without fuel.
        if (fuel != null)
        {
            panel.BucketContent(fuel);
        }
        // The 0.1 s wait gives the new panel six frames before the first click.
        game.Wait(0.1f);
        return panel;
    }

    /// <summary>
    /// Each row gives a fuel, the gauge and lever clicks, and the verdict, which judges fuel,
    /// amount and lever in that order: oil is the right fuel, seven clicks are the perfect amount,
    /// and two lever clicks put the lever in the right position.
    /// </summary>
    [Theory]
    [InlineData("oil", 6, 2, "I added the right Fuel. But it was the wrong Amount. The Lever was in the right Position")]
    [InlineData("water", 7, 1, "I added the wrong Fuel. But also the perfect Amount. The Lever was in the wrong Position")]
    [InlineData("gunpowder", 0, 0, "I added the wrong Fuel. And it was the wrong Amount. The Lever was in the wrong Position")]
    public void ReactorPanelSaysWhatWasWrong(string fuel, int fuelClicks, int leverClicks, string verdict)
    {
        Game game = new Game();
        OpenPanel(game, fuel);
        for (int i = 0; i < fuelClicks; i++)
        {
            game.Click("FuelGauge");
        }
        for (int i = 0; i < leverClicks; i++)
        {
            game.Click("Lever");
        }
        // OK removes the panel before the verdict is read.
        game.Click("OkButton");
        Assert.Null(GameObject.Find("Reactor_panel"));
        Assert.Equal(verdict, game.Read());
    }

    /// <summary>
    /// Without fuel a gauge click stays at 0; with oil, twelve clicks stop at 9.
    /// </summary>
    [Fact]
    public void FuelGaugeCountsOnlyWithFuelAndLeverGoesThereAndBack()
    {
        Game game = new Game();
        Reactor_panel panel = OpenPanel(game, null);
        FuelGauge gauge = GameObject.Find("FuelGauge").GetComponent<FuelGauge>();
        game.Click("FuelGauge");
        Assert.Equal(0, gauge.CurrentState());
        panel.BucketContent("oil");
        for (int i = 0; i < 12; i++)
        {
            game.Click("FuelGauge");
        }
        Assert.Equal(9, gauge.CurrentState());

        LeverLevel1 lever = GameObject.Find("Lever").GetComponent<LeverLevel1>();
        int[] states = new int[5];
        for (int i = 0; i < states.Length; i++)
        {
            game.Click("Lever");
            states[i] = lever.CurrentState();
        }
        // The lever steps up to 2, back down to 0, and up again: 1, 2, 1, 0, 1.
        Assert.Equal(new[] { 1, 2, 1, 0, 1 }, states);
    }

    /// <summary>
    /// Page text is read from the private string array field named text; each page ends before a
    /// space, and the next page starts with that space.
    /// </summary>
    [Fact]
    public void TextBoxSplitsPagesAtSpaces()
    {
        Game game = new Game();
        game.Wait(0.1f);
        game.level.textbox.OpenText("I added the wrong Fuel. And it was the wrong Amount. The Lever was in the wrong Position, so I have to start all over again, I guess.");
        string[] pages = (string[])typeof(Textbox).GetField("text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.level.textbox);
        Assert.Equal(new[] { "I added the wrong Fuel. And it was the wrong Amount.", " The Lever was in the wrong Position, so I have to", " start all over again, I guess." }, pages);
    }

    /// <summary>
    /// Four items are added, so the newest, bucket_water, is in Slot0; removing bucket moves
    /// bucket_oil and key up to Slot1 and Slot2, and removing key leaves Slot0 as it was.
    /// </summary>
    [Fact]
    public void InventoryRemovesAnItemAndClosesTheGap()
    {
        Game game = new Game();
        game.Wait(0.1f);
        Inventorybox inventory = game.level.inventory;
        inventory.AddItem(new Item { itemtype = Item.ItemType.key });
        inventory.AddItem(new Item { itemtype = Item.ItemType.bucket });
        inventory.AddItem(new Item { itemtype = Item.ItemType.bucket_oil });
        inventory.AddItem(new Item { itemtype = Item.ItemType.bucket_water });
        inventory.RemoveItem(Item.ItemType.bucket);

        Assert.False(inventory.HasItemWithName(Item.ItemType.bucket));
        Assert.True(inventory.HasItemWithName(Item.ItemType.bucket_water));
        Assert.Equal("bucket_oil", game["Slot1"].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("key", game["Slot2"].GetComponent<SpriteRenderer>().sprite.name);
        inventory.RemoveItem(Item.ItemType.key);
        Assert.Equal("bucket_water", game["Slot0"].GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(inventory.HasItems());
    }

    /// <summary>
    /// ReactorReactivated starts the past reactor, and the first Use at it switches the power on,
    /// so the barrel refuses to move and stays at x -3.
    /// </summary>
    [Fact]
    public void CableStopsTheBarrelFromMovingAndBlowsItUpOnceMoved()
    {
        Game game = new Game();
        game.WakeUp();
        game.TakeBucket();
        game.Travel();
        game["PastReactor"].GetComponent<Reactor>().ReactorReactivated();
        game.Use(0, 5);

        Assert.StartsWith("I shouldn't move the barrel now.", game.Use(-3, -5));
        Assert.Equal(-3, game["GunpowderBarrel"].transform.localPosition.x);

        // With the power off again, the barrel can be pushed; switching the power back on then
        // opens the holes in both rooms, removes the rubble and the twin, and the barrel is gone
        // once the text closes.
        game.Use(0, 5);
        game.WalkTo(-3, -5);
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        game.WalkTo(0, 5);
        game.Press(KeyCode.Space);
        Assert.True(game["PastHole"].activeSelf);
        Assert.True(game["PresentHole"].activeSelf);
        Assert.False(game["Rubble"].activeSelf);
        Assert.False(game["GunpowderTwin"].activeSelf);
        Assert.Equal("The Door is open. I should be able to leave now.", game.Read());
        game.Close();
        Assert.False(game["GunpowderBarrel"].activeSelf);

        // After the blast the reactor only reports the destroyed cable.
        game.Press(KeyCode.Space);
        Assert.Equal("The Cable is destroyed. There is no use in trying to reactivating it.", game.Read());
    }
}
