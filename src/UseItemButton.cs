/*
 * Connects a UI button's click to using the current player's inventory item.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseItemButton : MonoBehaviour
{
    public UseItemButton() { }

    private void Start()
    {
        Button button = GetComponent<Button>();

        // With no Button on this object, no listener is added and the component does nothing.
        if (button != null)
        {
            button.onClick.AddListener(OnButtonClick);
        }
    }

    private void OnButtonClick()
    {
        GameInfo.player.inventory.UseItem();
    }
}
