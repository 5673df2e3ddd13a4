/*
 * Interactable that shows its serialized text in the scene's Textbox, which Start finds by object
 * name; subclasses override UseText or Use.
 */
using UnityEngine;

public class TextInteractable : InteractableObject
{
    [SerializeField] protected string text = "";
    protected Textbox textField;

    private void Start()
    {
        textField = GameObject.Find("Textbox").GetComponent<Textbox>();
    }

    public override void Use()
    {
        UseText();
    }

    protected virtual void UseText()
    {
        textField.OpenText(text);
    }
}
