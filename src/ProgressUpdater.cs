/*
 * Every half second, writes GameInfo.LevelProgress into its Text as a percentage, for example
 * "42%".
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressUpdater : MonoBehaviour {

    const float interval = 0.5f;

    float timeRemaining;

    Text progressText;

    void Awake()
    {
        progressText = GetComponent<Text>();
        // The GameObject is registered before the Text check, so GameInfo.progressDisplay is set
        // even if this component then removes itself.
        GameInfo.progressDisplay = gameObject;
        if (progressText == null)
            DestroyImmediate(this);
        timeRemaining = interval;
    }

	// Update is called once per frame
	void Update () {
        timeRemaining -= Time.deltaTime;
        if(timeRemaining <= 0)
        {
            OnTimerElapsed();
            timeRemaining = interval;
        }

	}

    void OnTimerElapsed()
    {
        progressText.text = GameInfo.LevelProgress.ToString() + "%";
    }
}
