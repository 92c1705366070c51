/*
 * Shows a blinking warning image, driven through static calls on the single stored instance.
 * EnableWarning fades the image to full opacity over half a second, and while the warning is
 * active the sprite swaps every 0.3 seconds. DisableWarning fades back to the starting colour,
 * then clears the static isEnabled flag, which stops all further updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningSign : MonoBehaviour {

    static WarningSign instance;

    static bool isEnabled;

    private Image img;

    private Sprite startSprite;

    public Sprite toggleSprite;
    public Color startColor;
    public Color endColor;
    private const float fadeTime = 0.5f;

    public float passedTime;
    private const float toggleInterval = 0.3f;
    private float nextToggle;

    private bool fadeIn;
    private bool fadeOut;


    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {

        img = GetComponent<Image>();

        // Without an Image component this component removes itself.
        if (img == null)
        {
            DestroyImmediate(this);
            return;
        }

        startSprite = img.sprite;


        startColor = img.color;
        // Overwrites any inspector values for startColor and endColor; endColor keeps the image's
        // colour but with alpha 1.
        endColor = new Color(startColor.r, startColor.g, startColor.b, 1f);
	
	}

    void OnEnableWarning()
    {
        fadeIn = true;
        fadeOut = false;
    }


    public static void EnableWarning()
    {
        isEnabled = true;
        instance.OnEnableWarning();
    }

    public static void DisableWarning()
    {
        instance.OnDisableWarning();
    }

    void OnDisableWarning()
    {
        // fadeIn is left unchanged, and Fade checks it first, so a disable during a fade-in only
        // takes effect once the fade-in finishes.
        fadeOut = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (!isEnabled) return;

        Fade();
        CheckToggle();
	}

    void Fade()
    {
        if (fadeIn)
        {
            passedTime += Time.deltaTime;

            float t = passedTime / fadeTime;
            if(t >= 1)
            {
                fadeIn = false;
                passedTime = 0;
            }
            t = Mathf.Min(t, 1);
            img.color = Color.Lerp(startColor, endColor, t);
        }
        else if (fadeOut)
        {
            passedTime += Time.deltaTime;

            float t = passedTime / fadeTime;
            if (t >= 1)
            {
                fadeOut = false;
                passedTime = 0;
                isEnabled = false;
            }
            t = Mathf.Min(t, 1);
            img.color = Color.Lerp(endColor, startColor, t);
        }
    }

    void CheckToggle()
    {
        // nextToggle starts at 0, so the first active frame swaps the sprite at once. When the
        // warning stops, whichever sprite was showing last stays.
        if(Time.time >= nextToggle)
        {
            ToggleImage();
            nextToggle = Time.time + toggleInterval;
        }
    }

    void ToggleImage()
    {
        img.sprite = (img.sprite == startSprite) ? toggleSprite : startSprite;
    }
}
