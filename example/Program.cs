using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the level at 60 frames a second from commands typed one a line
public static class Program
{
    private const float FrameLength = 1f / 60;

    public static void Main()
    {
        Level level = new Level();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.FirstOrDefault();
            if (command == "move" && words.Length == 3 && Axis(words[1], out int horizontal) && Axis(words[2], out int vertical))
            {
                Input.HoldAxes(horizontal, vertical);
            }
            else if (command == "press" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            {
                Input.PressKey(key);
                PlayerLoop.RunFrame(FrameLength);
            }
            else if (command == "click" && words.Length == 2)
            {
                GameObject clicked = GameObject.Find(words[1]);
                if (clicked == null)
                {
                    Console.WriteLine("There is no active " + words[1] + ".");
                    continue;
                }
                clicked.SendMessage("OnMouseDown");
                PlayerLoop.RunFrame(FrameLength);
            }
            else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            {
                for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++)
                {
                    PlayerLoop.RunFrame(FrameLength);
                }
            }
            else if (command == "look")
            {
                Look(level.mainCamera.transform.position);
            }
            else if (command != null)
            {
                Console.WriteLine("Unknown command: " + line.Trim());
            }
        }
    }

    private static bool Axis(string word, out int value)
    {
        return int.TryParse(word, out value) && Math.Abs(value) <= 1;
    }

    // The renderer's stand-in: each active object within 16 units to each side and 9 up and down
    private static void Look(Vector3 eye)
    {
        foreach (Transform seen in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            Vector3 at = seen.position;
            if (Math.Abs(at.x - eye.x) > 16 || Math.Abs(at.y - eye.y) > 9)
            {
                continue;
            }
            string shown = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", seen.gameObject.name, at.x, at.y);
            Sprite sprite = seen.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null)
            {
                shown += " sprite " + sprite.name;
            }
            Animator animator = seen.GetComponent<Animator>();
            if (animator != null)
            {
                shown += string.Concat(animator.Parameters.Select(p => string.Format(CultureInfo.InvariantCulture, " {0}={1}", p.Key, p.Value)));
            }
            Text text = seen.GetComponent<Text>();
            if (text != null)
            {
                shown += " \"" + Written(text) + "\"";
            }
            Console.WriteLine(shown);
        }
    }

    // The written part of the text box's page; the unwritten rest is transparent
    public static string Written(Text text)
    {
        return text.text.Split("</color>")[0].Replace("<color=#ffffffff>", "");
    }
}
