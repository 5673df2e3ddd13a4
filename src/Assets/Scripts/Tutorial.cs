/*
 * Runs a one-way tutorial as an integer state machine that advances at most one step per frame
 * from Unity's Update. Each step either counts down a timer, opens a message in the inherited
 * textField and waits for it to finish, or waits for a player input or player condition. Between
 * steps it shows or hides key-hint objects and, at one point, the portal. The sendText flag keeps
 * each message from being reopened every frame, and asleepTime is reused as the countdown for
 * every timed pause.
 */
using UnityEngine;

/// <summary>
/// Uses the textField member from TextInteractable for both OpenText and TextFinished.
/// </summary>
public class Tutorial : TextInteractable
{
    [SerializeField] PlayerController player1;
    [SerializeField] PlayerController player2;

    [SerializeField] GameObject portal;

    [SerializeField] GameObject wasd;
    [SerializeField] GameObject spaceKey;
    [SerializeField] GameObject iKey;

    /// <summary>
    /// Current tutorial step, from 0 to 12. It starts at 0 and only ever increases by one.
    /// </summary>
    private int state;
    /// <summary>
    /// Set once the current step's message has been opened. It must be cleared before the next
    /// message step, or that message never appears.
    /// </summary>
    private bool sendText;
    /// <summary>
    /// Seconds left in the current pause. It starts at 3 for the opening wait and is later set to 5
    /// and then 3.
    /// </summary>
    private float asleepTime = 3f;

    private void Update()
    {
        switch (state)
        {
            // At Awake
            case 0:
                // The countdown is frame-rate independent: at 60 fps each frame subtracts about
                // 0.0167, so 3 seconds take about 180 frames. The step advances on the first frame
                // the value reaches zero or below.
                if (asleepTime > 0)
                {
                    asleepTime -= Time.deltaTime;
                    return;
                } else
                {
                    state++;
                    break;
                }
            
            // At MoveTutorial start
            case 1:
                if(!sendText)
                {
                    sendText = true;
                    textField.OpenText("Where am I? I should try to move around a bit with:");
                }
                
                // This can be checked on the same frame the text is opened. The key hint appears
                // only once the message reports finished.
                if (textField.TextFinished())
                {
                    wasd.SetActive(true);
                    state++;
                    break;
                }

                break;
            
            case 2:
                // GetAxisRaw gives -1, 0 or 1 without smoothing, so the first frame any movement
                // key is held counts. Both players stay locked and asleep until then.
                if (Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0)
                {
                    player1.UnlockMovement();
                    player1.WakeUp();
                    player2.UnlockMovement();
                    player2.WakeUp();

                    wasd.SetActive(false);
                    sendText = false;
                    // Starts a 5-second pause that gives time to walk around before the next
                    // message.
                    asleepTime = 5f;
                    state++;
                    break;
                }
                    
                break;
            
            case 3:
                if (asleepTime > 0)
                {
                    asleepTime -= Time.deltaTime;
                    return;
                }
                else
                {
                    state++;
                    break;
                }
                
            // At IntreactTutorial start
            case 4:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Ok, I'm in some kind of Room. Maybe I get some better Information if I inspect some Objects with:");
                }
                
                if (textField.TextFinished())
                {
                    spaceKey.SetActive(true);
                    state++;
                    break;
                }

                break;
            
            case 5:
                // Space counts only while player1 has something to interact with, so pressing it
                // elsewhere does not advance.
                if (player1.HasInteractable() && Input.GetKeyDown(KeyCode.Space))
                {
                    spaceKey.SetActive(false);
                    sendText = false;
                    state++;
                    break;
                }
                    
                break;
            
            // At BucketTutorial begin
            case 6:
                // This step opens no message of its own and waits until player1 has collected an
                // item.
                if (player1.HasCollectedItem())
                {
                    sendText = false;
                    state++;
                    break;
                }
                
                break;
            
            // At InventoryTutorial begin
            case 7:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("I put the Bucket into my Jacket. If I wanna have a look at it later, I can look into my Pocket with:");
                }
                
                if (textField.TextFinished())
                {
                    iKey.SetActive(true);
                    state++;
                    break;
                }

                break;
            
            case 8:
                if (Input.GetKeyDown(KeyCode.I))
                {
                    iKey.SetActive(false);
                    asleepTime = 3f;
                    state++;
                    break;
                }
                    
                break;
            
            case 9:
                if (asleepTime > 0)
                {
                    asleepTime -= Time.deltaTime;
                    return;
                }
                else
                {
                    // sendText is cleared here, after the pause, so the portal message in the next
                    // step opens.
                    sendText = false;
                    state++;
                    break;
                }
                
            // At TeleportTutorial trigger
            case 10:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Wait, what's that in the lower left Corner of the Room? I wonder what happends if I try to interact with it.");
                    // The portal becomes active together with the message, once.
                    portal.SetActive(true);
                }
                
                if (textField.TextFinished())
                {
                    spaceKey.SetActive(true);
                    state++;
                    break;
                }

                break;
            
            case 11:
                // Advances on player2 teleporting, not player1.
                if (player2.HasTeleported())
                {
                    spaceKey.SetActive(false);
                    sendText = false;
                    state++;
                    break;
                }
                    
                break;

            // At SecondRoomTutorial trigger
            case 12:
                if (!sendText)
                {
                    sendText = true;
                    textField.OpenText("Where am I now? It looks like the same Room but new? My first Goal should be to get out of here.");
                }
                
                // No transition follows, so the tutorial stays in this step after its final
                // message.
                break;
        }
    }
}
