/*
 * Registers the on-screen left and right buttons as static instances, chosen by object name. It
 * swaps each button's Image between its starting sprite and activatedSprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MovementButton : MonoBehaviour
{
    public static MovementButton leftButton;
    public static MovementButton rightButton;

    Sprite sprite;

    public Sprite activatedSprite;
    Image img;

    public MovementButton()
    {

    }

    void Awake()
    {
        // Drops the first three characters of the object name, so "BtnLeft" becomes "left". A name
        // shorter than three characters throws.
        string parsed = gameObject.name.Substring(3).ToLower();
        img = GetComponent<Image>();

        // Caches the original sprite so that Deactivate can restore it.
        sprite = img.sprite;

        if (parsed == "left")
            leftButton = this;
        else if (parsed == "right")
            rightButton = this;
        else
            Debug.Log("Could not register movement button: " + gameObject.name);
    }

    public void Activate()
    {
        img.sprite = activatedSprite;
    }

    public void Deactivate()
    {
        img.sprite = sprite;
    }
}
