/*
 * Shows text as a typewriter. OpenText splits the string into pages of up to 55 characters at
 * spaces and locks both players, then Update reveals one more letter every 0.1 seconds. A key
 * press mid-page drops the delay so the page finishes quickly, and a key press on a finished page
 * advances. A key press on the last page hides the box and unlocks both players after a further
 * 0.1 seconds. The box is shown, raised for interfaces or closed only by moving its local
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Textbox : MonoBehaviour
{
    /// <summary>
    /// Page width used by both loops in OpenText and by FindLastSpace.
    /// </summary>
    int charactersPerPage = 55;
    [SerializeField] private Text instance;
    [SerializeField] private PlayerController player1;
    [SerializeField] private PlayerController player2;
    private string currentText = "";
    float delay = 0.1f;
    float readDelay = 0.1f;
    float movedelay = 0.1f;
    bool textOnScreen = false;
    float screenTime = 0f;
    string[] text;
    bool delayEnabled = true;
    bool readDelayEnabled = true;
    bool pageFinished = false;
    bool textFinished = false;
    bool playerCanMoveAgain = false;
    int currentPage = 0;
    int currentLetter = 0;

    // Update is called once per frame
    void Update()
    {
        // Unlocking is deferred by movedelay, so the key press that closed the text can't also
        // trigger a player's interaction in that same frame.
        if (playerCanMoveAgain)
        {
            if(movedelay > 0)
            {
                movedelay -= Time.deltaTime;
            }
            else
            {
                player1.UnlockMovement();
                player2.UnlockMovement();
                playerCanMoveAgain = false;
            }
        }

        // readDelay blocks skipping for the first 0.1 seconds after OpenText, so the key that
        // opened the text doesn't at once skip its first page.
        if (readDelay > 0)
        {
            readDelay -= Time.deltaTime;
        }
        else if (textOnScreen && !pageFinished)
            {
                if(readDelayEnabled)
                {
                    readDelayEnabled = false;
                }

            }

        if (delay > 0)
        {
            delay -= Time.deltaTime;
        }
        else if (textOnScreen && !pageFinished)
            {
                // Each tick renders the page with currentLetter characters visible and advances
                // the counter. After a skip, delayEnabled is off, so after one last 0.1 second
                // wait the delay stays at or below zero and a letter is written every frame.
                WriteText(currentPage, currentLetter);
                if (delayEnabled)
                {
                    delay = 0.1f;
                }
            }

        if (textOnScreen)
        {

            if (pageFinished)
            {
                // Reaching the final page marks the whole text finished; TextFinished exposes this
                // flag.
                if (currentPage == text.Length - 1)
                {
                    textFinished = true;
                }

                if (textFinished)
                {
                    if (Input.anyKeyDown)
                    {
                        // Resets the page state here; currentPage and currentLetter are reset by
                        // the next OpenText.
                        textOnScreen = false;
                        pageFinished = false;
                        textFinished = false;
                        delayEnabled = true;

                        instance.text = "";
                        CloseText();
                        movedelay = 0.1f;
                        playerCanMoveAgain = true;
                    }
                }
                else
                {
                    if (Input.anyKeyDown)
                    {
                        delayEnabled = true;
                        currentPage += 1;
                        pageFinished = false;
                        currentLetter = 0;
                    }
                }
            }
            else
            {
                if (Input.anyKeyDown)
                {
                    // A skip is ignored while the read delay still holds.
                    if (!readDelayEnabled)
                    {
                        delay = 0.1f;
                        delayEnabled = false;
                    }
                }
            }
        }
    }

    public void OpenText(string textToDisplay)
    {
        ShowText();
        delayEnabled = true;
        readDelayEnabled = true;
        readDelay = 0.1f;
        playerCanMoveAgain = false;
        //anzahl der pages finden
        int pageCount = 0;
        // The first pass only counts pages, and i is the number of characters still left. A page
        // takes the full 55 when the rest fits or when the character right after the window is a
        // space; otherwise it ends at the last space inside the window. Example: with 70
        // characters, no space at index 55 and the last space at index 50, the first page is 50
        // long, leaving i at 20 for a second page.
        for (int i = textToDisplay.Length; i > 0;)
        {
            pageCount++;
            if (textToDisplay.Length <= (textToDisplay.Length - i) + charactersPerPage ||
                (textToDisplay.Length > (textToDisplay.Length - i) + charactersPerPage && textToDisplay[(textToDisplay.Length - i) + charactersPerPage] == ' '))
            {
                i -= charactersPerPage;
            }
            else
            {
                i -= FindLastSpace(textToDisplay.Substring(textToDisplay.Length - i, i >= charactersPerPage ? charactersPerPage : i));
            }
        }

        text = new string[pageCount];

        int previousLastSpace = 0;
        int spaceCount = 0;
        //teilen in die richtigen text-strings
        for (int i = 0; i < pageCount; i++)
        {
            // The second pass cuts the same pages. spaceCount is the start index of the current
            // page and previousLastSpace is its length, so the space a page breaks on begins the
            // next page.
            if (textToDisplay.Length - spaceCount >= charactersPerPage)
            {
                if (textToDisplay.Length <= spaceCount + charactersPerPage ||
                (textToDisplay.Length > spaceCount + charactersPerPage && textToDisplay[spaceCount + charactersPerPage] == ' '))
                {
                    previousLastSpace = charactersPerPage;
                }
                else
                {
                    previousLastSpace = FindLastSpace(textToDisplay.Substring(spaceCount, charactersPerPage));
                }

                text[i] = textToDisplay.Substring(spaceCount, previousLastSpace);
            }
            else
            {
                // A remainder shorter than 55 characters becomes the last page.
                if (textToDisplay.Length - spaceCount > 0)
                {
                    previousLastSpace = textToDisplay.Length - spaceCount;

                    text[i] = textToDisplay.Substring(spaceCount, previousLastSpace);
                }
            }

            spaceCount += previousLastSpace;
        }
        delayEnabled = true;
        currentPage = 0;
        currentLetter = 0;
        textOnScreen = true;

        player1.LockMovement();
        player2.LockMovement();
    }

    private void WriteText(int page, int letter)
    {
        // Rich text keeps the whole page in the layout but gives the unrevealed tail zero alpha,
        // so words don't jump lines as letters appear.
        currentText = "<color=#ffffffff>" + text[page].Substring(0, letter) + "</color><color=#ffffff00>" + text[page].Substring(letter, text[page].Length - letter) + "</color>";
        instance.text = currentText;
        currentLetter += 1;
        // The page counts as finished on the call that shows all letters; currentLetter is then
        // one past the length.
        if (letter == text[page].Length)
        {
            pageFinished = true;
            delayEnabled = true;
            return;
        }
    }

    private int FindLastSpace(string lastString)
    {
        // A window shorter than 55 is the end of the text and is taken whole. Otherwise this
        // returns the index of the last space, which is also the page length up to that space;
        // with no space, the full window is used.
        if (lastString.Length < charactersPerPage)
        {
            return lastString.Length;
        }
        for (int i = lastString.Length - 1; i >= 0; i--)
        {
            if (lastString[i] == ' ')
            {
                return i;
            }
        }
        return lastString.Length;
    }

    public bool TextFinished()
    {
        return textFinished;
    }
    
    /// <summary>
    /// Local y -8 shows the text strip, 0 raises the box behind an interface and -10 is the closed
    /// position.
    /// </summary>
    public void ShowText()
    {
        transform.localPosition = new Vector3(0, -8, 10);
    }

    public void OpenInterface()
    {
        transform.localPosition = new Vector3(0, 0, 10);
    }

    public void CloseText()
    {
        transform.localPosition = new Vector3(0, -10, 10);
    }
}
