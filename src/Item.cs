/*
 * Base item with a HUD icon prefab and an owner. OnActivate does nothing unless a subclass
 * overrides it.
 */
using UnityEngine;

public class Item
{
	public GameObject hudIcon;
	public Vector3 canvasPos;
    public Player owner;

	public Item(GameObject hudIcon)
	{
		this.hudIcon = hudIcon;
	}

	public virtual void OnActivate()
	{
		return;
	}
}
