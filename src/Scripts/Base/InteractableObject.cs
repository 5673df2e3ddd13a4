using UnityEngine;

/// <summary>
/// Base for usable objects. The player keeps only the nearest one, so this object registers on
/// trigger enter, reports its distance while inside and unregisters on exit.
/// </summary>
public class InteractableObject : MonoBehaviour
{

    protected PlayerController player = null;
    protected float distance;
    private void OnTriggerEnter2D(Collider2D collision)                                           //Erkennt, wenn ein Objekt mit dem InteractableObject kollidiert
    {
        if (collision.gameObject.CompareTag("Player"))                                            //Erkennt, ob es der Spieler war
        {
            player = collision.gameObject.GetComponent<PlayerController>();                       //Sucht den Spielercontroller
            // On first contact, distance still holds 0 or the value from an earlier stay, so a
            // newly entered object usually becomes the nearest.
            player.AddInteractable(this, distance);                                                                      //Fügt das Objekt dem Spieler ale Interactable hinzu
        }
    }

    private void OnTriggerStay2D(Collider2D collision)                                            //Erkennt, wenn der Spieler immer noch kollidiert ist                                                                       
    {
        if (collision.gameObject.CompareTag("Player") && player != null)                          //Erknnt ob immer noch der Spieler in der Collision ist, und ob er bereits Assigned wurde
        {
            distance = (player.transform.position - gameObject.transform.position).magnitude;    //Ermittelt die Distanz des Spielers zu diesem Objekt
            player.NewDistance(this, distance);                                                        //Überprüft, ob der Spieler immer noch am nächsten ist
        }
    }

    private void OnTriggerExit2D(Collider2D collision)                                            //Erkennt wenn der Spieler die Collision verlassen hat
    {
        // player is only set on enter, so an exit without a matching enter changes nothing.
        if (collision.gameObject.CompareTag("Player") && player != null)                          //Erkennt ob wirklich der Spieler verlassen hat, und dieser auch nicht bereits null ist (Aboslut nötig)
        {
            player.RemoveInteractable(this);                                                                            //Entfernt das Interactable 
            player = null;
        }
    }

    /// <summary>
    /// Unregisters before destroying, so the player keeps no reference to the destroyed object.
    /// </summary>
    public virtual void Use()
    {
        player.RemoveInteractable(this);
        Destroy(this.gameObject);
    }
}
