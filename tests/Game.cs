using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the program on the example's level, played as a user does
public class Game
{
    /// <summary>
    /// One frame is 1/60 s, so Wait(0.1f) runs 6 frames and Wait(FrameLength) runs exactly one.
    /// </summary>
    private const float FrameLength = 1f / 60;

    public readonly Level level;

    public Game()
    {
        level = new Level();
    }

    public PlayerController Active => level.playerPast.HasTeleported() ? level.playerPast : level.playerPresent;

    // The written part of the text box's page
    public string Shown => Program.Written(level.text);

    public GameObject this[string name] => level.objects[name];

    public void Wait(float seconds)
    {
        // Time is rounded to whole frames: Wait(0.05f) runs 3 frames and Wait(1) runs 60.
        for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++)
        {
            PlayerLoop.RunFrame(FrameLength);
        }
    }

    public void Press(KeyCode key)
    {
        Input.PressKey(key);
        // One frame passes so the press is handled before the next step.
        Wait(FrameLength);
    }

    public void Click(string name)
    {
        GameObject.Find(name).SendMessage("OnMouseDown");
        Wait(FrameLength);
    }

    public void Hold(float horizontal, float vertical)
    {
        // No frame runs here; the axes stay held until changed and act on the next Wait.
        Input.HoldAxes(horizontal, vertical);
    }

    // Walks the active player to (x, y) in its room, along x first
    public void WalkTo(float x, float y)
    {
        Vector3 from = Active.transform.localPosition;
        Walk(x - from.x, 0);
        Walk(0, y - from.y);
    }

    private void Walk(float x, float y)
    {
        // One of x and y is always zero, so |x + y| is the distance; at 5 units a second, 10 units
        // takes 2 s.
        Hold(Math.Sign(x), Math.Sign(y));
        Wait(Math.Abs(x + y) / 5);
        // The axes are released and a frame is run so the player stands still before the next
        // walk.
        Hold(0, 0);
        Wait(FrameLength);
    }

    // Waits for the text to be written, turns its pages, and returns all of it; the box stays open
    public string Read()
    {
        string read = "";
        // The 1000 turns at 0.1 s cap the wait at 100 s, so a text that never finishes cannot hang
        // a test.
        for (int i = 0; i < 1000 && !level.textbox.TextFinished(); i++)
        {
            Wait(0.1f);
            // A page is taken as fully written when it ends with this empty tag; its shown part is
            // kept and Space turns the page.
            if (level.text.text.EndsWith("<color=#ffffff00></color>") && !level.textbox.TextFinished())
            {
                read += Shown;
                Press(KeyCode.Space);
            }
        }
        // The last page is not turned, so the caller decides when to close the box.
        return read + Shown;
    }

    // Walks to (x, y), uses what is there, and returns what is said
    public string Use(float x, float y)
    {
        WalkTo(x, y);
        Press(KeyCode.Space);
        string said = Read();
        Close();
        return said;
    }

    public void Close()
    {
        Press(KeyCode.Space);
        // The extra 0.2 s lets the box let go of the players before they are moved again.
        Wait(0.2f);
    }

    // The tutorial's start, until the players can walk and nothing is said
    public void WakeUp()
    {
        Wait(3);
        Read();
        // One frame of movement is enough to hide the movement hint and wake both players.
        Hold(1, 0);
        Wait(FrameLength);
        Hold(0, 0);
        Wait(5);
        Read();
        Close();
    }

    // Takes the bucket and follows the tutorial until the portal is open
    public void TakeBucket()
    {
        WalkTo(3, 2);
        Press(KeyCode.Space);
        Read();
        Press(KeyCode.I);
        // The rift and its text come 3.1 s after the inventory is opened.
        Wait(3.1f);
        Read();
        Close();
    }

    // Uses the rift of the active player's room; the tutorial's last text is read
    public void Travel()
    {
        WalkTo(-8, -4);
        Press(KeyCode.Space);
        Wait(0.5f);
        // Only the first travel has a tutorial text; later ones leave the box empty.
        if (level.text.text != "")
        {
            Read();
            Close();
        }
    }
}
