/*
 * Plays the level through the Game helper, one fact per feature, and each fact starts from a fresh
 * Game. Time passes only through Wait, which steps frames of 1/60 s, so held axes and waits in
 * seconds set where a player ends up. Most facts call WakeUp first to get past the tutorial's
 * opening texts, and many build on TakeBucket and Travel, so the order of these calls decides the
 * room, the inventory and the tutorial step that each assertion sees. Facts run one after another
 * because Game's assembly attribute turns off parallel runs.
 */
using UnityEngine;
using Xunit;

// One test a job of the game, played through the example's level
public class JobTests
{
    /// <summary>
    /// Each key hint is checked at the step where it appears and again once its key is used, so
    /// this fact follows TakeBucket and Travel inline instead of calling them.
    /// </summary>
    [Fact]
    public void TutorialLeadsFromWakingUpToTheSecondRoom()
    {
        Game game = new Game();
        // Three seconds are 3 / (1/60) = 180 frames, which Wait rounds and steps one at a time.
        game.Wait(3);
        Assert.Equal("Where am I? I should try to move around a bit with:", game.Read());
        Assert.True(game["WASD"].activeSelf);

        // A short hold upward is enough to hide the WASD hint and set IsAwake on both players'
        // animators.
        game.Hold(0, 1);
        game.Wait(0.1f);
        game.Hold(0, 0);
        Assert.False(game["WASD"].activeSelf);
        Assert.True(game.level.playerPresent.GetComponent<Animator>().Parameters.ContainsKey("IsAwake"));
        Assert.True(game.level.playerPast.GetComponent<Animator>().Parameters.ContainsKey("IsAwake"));

        game.Wait(5);
        Assert.StartsWith("Ok, I'm in some kind of Room.", game.Read());
        Assert.True(game["SpaceKey"].activeSelf);
        game.Close();
        // The Space hint shown with the room text is expected to hide on the first use of
        // something, here the barrel at (5, -4).
        game.WalkTo(5, -4);
        game.Press(KeyCode.Space);
        Assert.False(game["SpaceKey"].activeSelf);
        game.Read();
        game.Close();

        game.WalkTo(3, 2);
        game.Press(KeyCode.Space);
        Assert.StartsWith("I put the Bucket into my Jacket.", game.Read());
        Assert.True(game["IKey"].activeSelf);
        game.Press(KeyCode.I);
        Assert.False(game["IKey"].activeSelf);

        // 3.1 s after the inventory is opened, the present rift is active and its text is shown;
        // using it from (-8, -4) leads to the second room's text.
        game.Wait(3.1f);
        Assert.True(game["PresentRift"].activeSelf);
        Assert.StartsWith("Wait, what's that in the lower left Corner", game.Read());
        Assert.True(game["SpaceKey"].activeSelf);
        game.Close();
        game.WalkTo(-8, -4);
        game.Press(KeyCode.Space);
        game.Wait(0.2f);
        Assert.False(game["SpaceKey"].activeSelf);
        Assert.Equal("Where am I now? It looks like the same Room but new? My first Goal should be to get out of here.", game.Read());

        // The level played again starts the tutorial over
        game = new Game();
        // The same three-second wait brings back the first tutorial text, so nothing from the last
        // game is carried over.
        game.Wait(3);
        Assert.Equal("Where am I? I should try to move around a bit with:", game.Read());
    }

    /// <summary>
    /// Game.Walk takes 5 units per second, so a one-second hold to the right is expected to move
    /// the present player 5 units, with the past player and the camera following.
    /// </summary>
    [Fact]
    public void WalkingMovesTheActivePlayerTheOtherMirrorsAndTheCameraFollows()
    {
        Game game = new Game();
        game.WakeUp();
        Vector3 start = game.level.playerPresent.transform.position;
        game.Hold(1, 0);
        game.Wait(1);
        game.Hold(0, 0);
        game.Wait(0.1f);

        Vector3 present = game.level.playerPresent.transform.position;
        // The precision argument rounds both values to one decimal, which leaves room for small
        // per-frame differences.
        Assert.Equal(start.x + 5, present.x, 1);
        Assert.Equal(present.x + Level.Offset, game.level.playerPast.transform.position.x, 1);
        Assert.Equal(present.x, game.level.mainCamera.transform.position.x, 1);

        // With the barrel's text open, a one-second hold to the left must leave x exactly where it
        // was.
        game.WalkTo(5, -4);
        game.Press(KeyCode.Space);
        Vector3 reading = game.level.playerPresent.transform.position;
        game.Hold(-1, 0);
        game.Wait(1);
        Assert.Equal(reading.x, game.level.playerPresent.transform.position.x);
    }

    /// <summary>
    /// Only the player next to something reports HasInteractable; the mirrored past player does
    /// not, even though it moves along.
    /// </summary>
    [Fact]
    public void InteractingUsesTheNearestObjectTheActivePlayerStandsAt()
    {
        Game game = new Game();
        game.WakeUp();
        game.WalkTo(5, -4);
        Assert.True(game.level.playerPresent.HasInteractable());
        Assert.False(game.level.playerPast.HasInteractable());
        game.Press(KeyCode.Space);
        Assert.Equal("This Barrel is full of Water.", game.Read());
        game.Close();

        // At an empty spot, Space starts no text: the box is still empty after 0.5 s.
        game.WalkTo(5, 0);
        Assert.False(game.level.playerPresent.HasInteractable());
        game.Press(KeyCode.Space);
        game.Wait(0.5f);
        Assert.Equal("", game.level.text.text);

        // Between the shelf and the fallen key, the nearer one is used
        game.Use(-5, 2.6f);
        // After the shake the key lies near the shelf; the guidebook text shows that the shelf was
        // chosen from this spot.
        game.WalkTo(-5.6f, 3.5f);
        game.Press(KeyCode.Space);
        Assert.StartsWith("Reactor 3000 Guidebook Page 3:", game.Read());
    }

    /// <summary>
    /// After the shelf has been shaken, Space at it opens the multi-page guidebook, which is
    /// written letter by letter: 5 to 10 letters after one second.
    /// </summary>
    [Fact]
    public void TextBoxWritesPageByPageAndLetsThePlayersGoWhenClosed()
    {
        Game game = new Game();
        game.WakeUp();
        game.Use(-5, 2.6f);
        game.Press(KeyCode.Space);
        game.Wait(1);
        Assert.InRange(game.Shown.Length, 5, 10);
        // A second Space while the page is still being written is followed, 1.2 s later, by the
        // whole first page; a third turns to a page that starts empty.
        game.Press(KeyCode.Space);
        game.Wait(1.2f);
        Assert.Equal("Reactor 3000 Guidebook Page 3: \nOpening Door via", game.Shown);
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        Assert.Equal("", game.Shown);

        // Space after the last page closes the box, yet a held move only takes effect after a
        // short pause: no movement after 0.05 s, some by 0.25 s.
        Assert.EndsWith("well, start all over again.", game.Read());
        Vector3 reading = game.level.playerPresent.transform.position;
        game.Press(KeyCode.Space);
        Assert.Equal("", game.level.text.text);
        game.Hold(1, 0);
        game.Wait(0.05f);
        Assert.Equal(reading.x, game.level.playerPresent.transform.position.x);
        game.Wait(0.2f);
        Assert.True(game.level.playerPresent.transform.position.x > reading.x);
    }

    /// <summary>
    /// The box rests at y -7.675 when hidden, rises to -6.48 when an item is taken, and drops back
    /// within 2.6 s.
    /// </summary>
    [Fact]
    public void InventoryPopsUpOpensAndShowsTheItemsNewestFirst()
    {
        Game game = new Game();
        game.WakeUp();
        Transform box = game.level.inventory.transform;
        Assert.Equal(-7.675f, box.localPosition.y);
        game.WalkTo(3, 2);
        game.Press(KeyCode.Space);
        Assert.Equal(-6.48f, box.localPosition.y, 2);
        game.Wait(2.6f);
        Assert.Equal(-7.675f, box.localPosition.y);
        game.Read();
        game.Press(KeyCode.I);
        game.Wait(0.2f);

        game.Press(KeyCode.I);
        // -7.97 + 1.49 gives -6.48, the same height that the pop-up reached.
        Assert.Equal(-7.97f + 1.49f, box.localPosition.y, 2);
        game.Press(KeyCode.I);
        Assert.Equal(-7.675f, box.localPosition.y);
        // Slot0 shows the newest item, and filling the bucket at the barrel replaces its sprite
        // there with bucket_water.
        Assert.Equal("bucket", game["Slot0"].GetComponent<SpriteRenderer>().sprite.name);

        game.WalkTo(5, -4);
        game.Press(KeyCode.Space);
        Assert.Equal("bucket_water", game["Slot0"].GetComponent<SpriteRenderer>().sprite.name);
    }

    /// <summary>
    /// Standing at (-8, -4) sets PlayerNear on the present rift; Space moves control to the past
    /// player, turns off the present player's collider and moves the camera to Level.Offset - 8.
    /// </summary>
    [Fact]
    public void TimeRiftSwapsThePlayersAndBack()
    {
        Game game = new Game();
        game.WakeUp();
        game.TakeBucket();
        game.WalkTo(-8, -4);
        Assert.Equal(true, game["PresentRift"].GetComponent<Animator>().Parameters["PlayerNear"]);
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        Assert.True(game.level.playerPast.HasTeleported());
        Assert.False(game.level.playerPresent.HasTeleported());
        Assert.False(game.level.playerPresent.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Level.Offset - 8, game.level.mainCamera.transform.position.x, 0);
        Assert.Equal(false, game["PresentRift"].GetComponent<Animator>().Parameters["PlayerNear"]);
        Assert.Equal(true, game["PastRift"].GetComponent<Animator>().Parameters["PlayerNear"]);
        game.Read();
        game.Close();

        // Once the past room's text is closed, Space at the past rift brings the camera back to x
        // -8 and marks the present player as teleported.
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        Assert.True(game.level.playerPresent.HasTeleported());
        Assert.Equal(-8, game.level.mainCamera.transform.position.x, 0);
    }

    /// <summary>
    /// Five seconds after TakeBucket, the Bucket object in the room is gone; filling at the barrel
    /// replaces bucket with bucket_water.
    /// </summary>
    [Fact]
    public void BucketIsFilledAtTheBarrelsAndTheGunpowderBarrelIsMovedFirst()
    {
        Game game = new Game();
        game.WakeUp();
        game.TakeBucket();
        Assert.True(game.level.playerPresent.HasItem(Item.ItemType.bucket));
        game.Wait(5);
        Assert.False(game["Bucket"].activeSelf);
        Assert.Equal("This Barrel is full of Water.\nI took some.", game.Use(5, -4));
        Assert.True(game.level.playerPresent.HasItem(Item.ItemType.bucket_water));
        Assert.False(game.level.playerPresent.HasItem(Item.ItemType.bucket));

        game.Travel();
        Assert.Equal("This Barrel is full of Oil.", game.Use(5, -4));

        // Space at (-3, -5) pushes the past barrel and its twin to the same local position, and
        // the past player ends up at x Offset - 7.75.
        game.WalkTo(-3, -5);
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        Assert.Equal(new Vector3(-8.75f, -7.5f, 0), game["GunpowderBarrel"].transform.localPosition);
        Assert.Equal(new Vector3(-8.75f, -7.5f, 0), game["GunpowderTwin"].transform.localPosition);
        Assert.Equal(Level.Offset - 7.75f, game.level.playerPast.transform.position.x, 1);
        game.Press(KeyCode.Space);
        // While the bucket still holds water, the gunpowder barrel only gives its text; once the
        // reactor has given the empty bucket back, the same barrel fills it.
        Assert.Equal("This Barrel is full of Gunpowder.", game.Read());
        game.Close();

        // The reactor takes the water and gives the empty bucket back
        game.WalkTo(0, 6);
        game.Press(KeyCode.Space);
        game.Click("ExitButton");
        game.Wait(0.2f);
        game.WalkTo(-7.75f, -7.5f);
        game.Press(KeyCode.Space);
        Assert.Equal("This Barrel is full of Gunpowder. I took some.", game.Read());
        Assert.True(game.level.playerPast.HasItem(Item.ItemType.bucket_gunpowder));
    }

    /// <summary>
    /// The door's text stays "locked" until the key is used, and using it there takes the key out
    /// of the inventory.
    /// </summary>
    [Fact]
    public void ShelfDropsTheKeyThatOpensTheLockedDoorOnce()
    {
        Game game = new Game();
        game.WakeUp();
        Assert.Equal("The Door is locked", game.Use(7, 0));

        Assert.Equal("I shook the Shelf and a Key fell down.", game.Use(-5, 2.6f));
        // Shaking the shelf drops the key at local (-7, 3), and a second Space at the shelf reads
        // the guidebook.
        Assert.Equal(new Vector3(-7, 3, 0), game["Key"].transform.localPosition);
        game.Press(KeyCode.Space);
        Assert.StartsWith("Reactor 3000 Guidebook Page 3:", game.Read());
        game.Close();

        game.Use(-7, 3);
        Assert.False(game["Key"].activeSelf);
        Assert.True(game.level.playerPresent.HasItem(Item.ItemType.key));
        game.WalkTo(7, 0);
        game.Press(KeyCode.Space);
        Assert.Equal("I used the Key. It broke off.", game.Read());
        Assert.False(game.level.playerPresent.HasItem(Item.ItemType.key));
    }

    /// <summary>
    /// After TakeBucket and Travel, the past player holds only the empty bucket, so the reactor
    /// finds no fuel, and Slot1 stays empty.
    /// </summary>
    [Fact]
    public void ReactorIsRepairedInThePastWithOilAndSwitchesTheDoors()
    {
        Game game = new Game();
        game.WakeUp();
        Assert.Equal("It doesn't seem to work.", game.Use(0, 5));
        game.TakeBucket();
        game.Travel();

        // Nothing poured: the bucket is not given twice
        Assert.Equal("I have nothing I could use as Fuel.", game.Use(0, 5));
        Assert.Null(game["Slot1"].GetComponent<SpriteRenderer>().sprite);

        // The past barrel fills the bucket with oil; Space at the reactor takes the oil and gives
        // the empty bucket back.
        game.Use(5, -4);
        game.WalkTo(0, 5);
        game.Press(KeyCode.Space);
        Assert.True(game.level.playerPast.HasItem(Item.ItemType.bucket));
        Assert.False(game.level.playerPast.HasItem(Item.ItemType.bucket_oil));
        // Seven gauge clicks and two lever clicks with oil are the settings the panel accepts;
        // RuleTests shows the other settings it rejects.
        for (int i = 0; i < 7; i++)
        {
            game.Click("FuelGauge");
        }
        game.Click("Lever");
        game.Click("Lever");
        game.Click("OkButton");
        Assert.Equal("It's working, now I just have to activate the Doorcontrols.", game.Read());
        game.Close();

        // Each Space at the running reactor switches the door power: the first turns off both
        // doors' second collider, the next turns the past door's back on.
        game.Press(KeyCode.Space);
        Assert.Equal("The Door is open. I should be able to leave now.", game.Read());
        game.Close();
        Assert.False(game["PresentDoor"].transform.GetComponents<BoxCollider2D>()[1].enabled);
        Assert.False(game["PastDoor"].transform.GetComponents<BoxCollider2D>()[1].enabled);
        game.Press(KeyCode.Space);
        Assert.Equal("I turned the Electricity off again.", game.Read());
        game.Close();
        Assert.True(game["PastDoor"].transform.GetComponents<BoxCollider2D>()[1].enabled);

        game.Travel();
        game.WalkTo(0, 5);
        game.Press(KeyCode.Space);
        Assert.StartsWith("I think I can see Fuel in the Tank", game.Read());

        // The level played again starts with the reactor broken
        game = new Game();
        game.WakeUp();
        Assert.Equal("It doesn't seem to work.", game.Use(0, 5));
    }

    /// <summary>
    /// A right move held while the note opens must not move the player; the text box moves to local
    /// (0, 0, 10) while the note is open.
    /// </summary>
    [Fact]
    public void NoteOpensStopsThePlayersAndClosesOnAnyKey()
    {
        Game game = new Game();
        game.WakeUp();
        game.WalkTo(5, 4);
        Vector3 reading = game.level.playerPresent.transform.position;
        game.Hold(1, 0);
        game.Press(KeyCode.Space);
        game.Wait(0.5f);
        Assert.NotNull(GameObject.Find("Note_inventar"));
        Assert.Equal(new Vector3(0, 0, 10), game.level.textbox.transform.localPosition);
        Assert.Equal(reading.x, game.level.playerPresent.transform.position.x);

        // Space closes the note and moves the box back down to (0, -10, 10); after a short wait
        // Space at the same spot opens the note again.
        game.Hold(0, 0);
        game.Press(KeyCode.Space);
        Assert.Null(GameObject.Find("Note_inventar"));
        Assert.Equal(new Vector3(0, -10, 10), game.level.textbox.transform.localPosition);
        game.Wait(0.1f);
        game.Press(KeyCode.Space);
        game.Wait(0.1f);
        Assert.NotNull(GameObject.Find("Note_inventar"));
    }

    /// <summary>
    /// In the past, walking to x 10 shows the pull-back text and puts the past player at local (11,
    /// 2); in the present, the same walk puts the player at world x 0 and y between 500 and 502.
    /// </summary>
    [Fact]
    public void ExitsSendThePresentPlayerOutAndPullThePastOneBack()
    {
        Game game = new Game();
        game.WakeUp();
        game.TakeBucket();
        game.Travel();
        game.WalkTo(10, 0);
        Assert.Equal("I can't leave. Something is pulling me back. The harder I try to move, the harder it pulls me back.", game.Read());
        game.Close();
        Assert.Equal(new Vector3(11, 2, 0), game.level.playerPast.transform.localPosition);

        game.Travel();
        game.WalkTo(10, 0);
        Vector3 outside = game.level.playerPresent.transform.position;
        Assert.Equal(0, outside.x);
        Assert.InRange(outside.y, 500, 502);
    }
}
