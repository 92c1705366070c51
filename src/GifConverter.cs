/*
 * Cycles a SpriteRenderer through the frames array every 0.2 seconds, starting from Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GifConverter : MonoBehaviour
{
    public Sprite[] frames;

    private int index = 0;

    // Use this for initialization
    void Awake()
    {
        StartCoroutine(StartGif());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator StartGif()
    {
        if (index >= frames.Length)
            index = 0;

        gameObject.GetComponent<SpriteRenderer>().sprite = frames[index];
        index++;
        yield return new WaitForSeconds(0.2f);
        // Chains a new coroutine after each wait instead of looping inside this one; index wraps
        // to 0 past the last frame.
        StartCoroutine(StartGif());
    }
}
