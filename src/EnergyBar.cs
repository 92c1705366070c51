/*
 * Swaps the fill sprite of the energy bar according to the player's energy. At 12 or more it shows
 * the full sprite, from 6 to below 12 it shows midSprite, and below 6 it shows lowSprite.
 */
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    private Sprite sprite;
    public Sprite midSprite;
    public Sprite lowSprite;

    private SpriteRenderer rend;

    public EnergyBar() { }

    private void Awake()
    {
        // The full sprite is whatever the child "Energybar_Fill_Full" shows at start. It is kept
        // so that it can be restored later.
        rend = transform.Find("Energybar_Fill_Full").GetComponent<SpriteRenderer>();

        if (rend == null)
        {
            DestroyImmediate(this);
            return;
        }

        sprite = rend.sprite;
    }

    private void Update()
    {
        if (!GameInfo.bGameInProgress)
        {
            return;
        }

        float energy = GameInfo.player.energy;

        // Each branch also checks the current sprite, so the renderer is only written when the
        // band changes. For example, energy 8 selects midSprite, and energy 5 selects lowSprite.
        if (energy >= 12 && rend.sprite != sprite)
        {
            rend.sprite = sprite;
        }

        else if (energy < 12 && energy >= 6 && rend.sprite != midSprite)
        {
            rend.sprite = midSprite;
        }

        else if (energy < 6 && rend.sprite != lowSprite)
        {
            rend.sprite = lowSprite;
        }
    }
}
