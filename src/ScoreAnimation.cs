using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreAnimation : MonoBehaviour
{
    private float score; //The run's score, read in Start
    private float scoreToDisplay; //Variable to store the lerped score
    public Text FinalScore;

    //Is the duration of the count from 0 to maximum
    public float duration = 5f;

    void Start()
    {
        score = GlobalVariables.currentScore;
        StartCoroutine("CountTo");
    }

    IEnumerator CountTo()
    {
        float lerpTime = 0f;

        // The loop runs for about 2 seconds, while duration defaults to 5, so lerpTime / duration
        // never gets past roughly 0.4.
        while (lerpTime <= 2f)
        {
            lerpTime += Time.unscaledDeltaTime;
            // Lerps from the value already shown toward score, which gives an easing-out count;
            // the last value shown may still be short of score.
            scoreToDisplay = Mathf.Lerp(scoreToDisplay, score, lerpTime / duration);
            FinalScore.text = " Final Score = " + scoreToDisplay.ToString("0");
            // WaitForSeconds uses scaled time while lerpTime advances with unscaled time, so when
            // timeScale is 0 this loop waits and never finishes.
            yield return new WaitForSeconds(0.01f);
        }
    }
}
