/*
 * Flashes the fire truck's lights by swapping between two sprites every 0.3 seconds. The loop runs
 * as a coroutine for as long as the object stays active in the hierarchy.
 */
using UnityEngine;
using System.Collections;

public class FiretruckController : MonoBehaviour
{
    private const float flashDuration = 0.3f;
    private SpriteRenderer rend;

    public Sprite[] flashSprites = new Sprite[2];

    public FiretruckController() { }

    private void Start()
    {
        rend = gameObject.GetRenderer();
        // If the renderer or either sprite is missing, no flashing starts.
        if (rend == null || flashSprites[0] == null || flashSprites[1] == null)
        {
            return;
        }

        StartCoroutine(FlashLights());
    }

    private IEnumerator FlashLights()
    {
        while (gameObject.activeInHierarchy)
        {
            ToggleSprite();
            yield return new WaitForSeconds(flashDuration);
        }
    }

    private void ToggleSprite()
    {
        // Any sprite other than the first becomes the first, so the truck's starting sprite is
        // replaced by flashSprites[0] on the first tick. After that it alternates.
        if (rend.sprite != flashSprites[0])
        {
            rend.sprite = flashSprites[0];
        }

        else
        {
            rend.sprite = flashSprites[1];
        }
    }
}
