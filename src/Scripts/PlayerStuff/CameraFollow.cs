/*
 * Keeps the camera ten units behind whichever player is in focus. ChangeFocus swaps the active
 * player, so only the focused one takes input and has its colliders on; Start makes the present
 * player active.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    bool focusPresent = true;
    [SerializeField] private PlayerController playerPresent;
    [SerializeField] private PlayerController playerPast;
    private void Start()
    {
        playerPresent.ActivatedPlayer();
        playerPast.DeactivatedPlayer();
    }
    private void FixedUpdate()
    {
        if (focusPresent)
        {
            transform.position = playerPresent.transform.position + Vector3.back * 10;
        }
        else
        {
            transform.position = playerPast.transform.position + Vector3.back * 10;
        }
    }
    public void ChangeFocus()
    {
        focusPresent = !focusPresent;
        if (focusPresent)
        {
            playerPast.DeactivatedPlayer();
            playerPresent.ActivatedPlayer();
        }
        else
        {
            playerPresent.DeactivatedPlayer();
            playerPast.ActivatedPlayer();
        }
    }
}
