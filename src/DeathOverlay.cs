/*
 * Fades a full-screen UI image toward a dim tint when the player dies. All of its state is static,
 * so the static Enable and Disable methods act on the most recently awakened overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathOverlay : MonoBehaviour 
{
    private static DeathOverlay instance = null;

    private static Image overlay;
    private static Color startColor;
    private static Color targetColor;
    private static bool isEnabled;

    public DeathOverlay() { }

	private void Awake()
	{
        instance = this;
        overlay = GetComponent<Image>();

        if (overlay == null)
        {
            // Without an Image there is nothing to tint, so the component removes itself.
            DestroyImmediate(this);
            return;
        }

        startColor = overlay.color;
        isEnabled = false;
	    // This keeps the image's RGB colour and only raises the alpha to 0.611 as the fade target.
	    targetColor = new Color(overlay.color.r, overlay.color.g, overlay.color.b, 0.611f);
	}

	private void Update()
	{
	    if (!isEnabled)
	    {
	        return;
	    }

        // Each frame the colour moves 20% of the remaining gap toward the target. Starting from
        // alpha 0, the alpha is 0.122 after the first frame, and it approaches 0.611 without ever
        // quite reaching it.
        overlay.color = Color.Lerp(overlay.color, targetColor, 0.2f);
	}

    public static void EnableOverlay()
    {
        isEnabled = true;
    }

    public static void DisableOverlay()
    {
        isEnabled = false;
        // Restoring the colour saved in Awake undoes the fade at once.
        overlay.color = startColor;
    }
}
