/*
 * Holds a player's single item slot and its HUD icon on the shared canvas. Adding an item replaces
 * the previous item and destroys its icon. Using an item activates it, then clears the slot and
 * the icon.
 */
using UnityEngine;

public class Inventory
{
	public Item CurrentItem { get { return currentItem; } }

	private Item currentItem;
	private GameObject linkedHudIcon;
	private Player owner;

	public Inventory(Player owner)
	{
		this.owner = owner;
	}

	public void AddItem(Item item)
	{
		currentItem = item;
        item.owner = owner;

		if (linkedHudIcon != null)
			GameObject.Destroy(linkedHudIcon);

		// Needs GameInfo.canvas to be set first, which MainCanvas.Awake does.
		linkedHudIcon = GameObject.Instantiate(item.hudIcon, GameInfo.canvas.transform);
		RectTransform rt = linkedHudIcon.GetComponent<RectTransform>();

		rt.sizeDelta = new Vector2(100, 100);
		rt.anchoredPosition = new Vector3(-100, 100, 0);  

	}

	public void UseItem()
	{
        if (currentItem == null || !GameInfo.bGameInProgress)
            return;

		currentItem.OnActivate();
		GameObject.Destroy(linkedHudIcon);

		currentItem = null;
	}

	public void RemoveCurrentItem()
	{
		currentItem = null;
	}

	public bool HasItem()
	{
		return currentItem != null;
	}

	// Dynamic type check of a passed item to \see currentItem
	public bool HasItem(Item item)
	{
		// Matches only the exact runtime type, so a subclass of the held item's type does not
		// count.
		return currentItem != null && currentItem.GetType() == item.GetType();
	}
}
