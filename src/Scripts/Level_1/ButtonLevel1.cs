/*
 * Clickable button that latches a mouse press; gotPressed reads and clears the latch, so each
 * click is reported to only one poll.
 */
using UnityEngine;

public class ButtonLevel1 : MonoBehaviour
{
    bool pressed = false;

    private void OnMouseDown()                                                                          //Something happens when button is pressed
    {
        pressed = true;
    }

    public bool gotPressed()
    {
        bool pressedtemp = pressed;
        pressed = false;
        return pressedtemp;
    }        
}
