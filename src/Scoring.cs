/*
 * Measures how far this object moves across the ground, sampling once a second into the static
 * totalDistance. At the end of a level it turns that distance, GamePlay's timer and the letter
 * counts into a score breakdown. CalculateScore picks one of six level methods from
 * GamePlay.level. Levels 1 to 5 fill the shared score fields, derive vq from the final score, add
 * it to GlobalVariables.vq, call Save2 and print the breakdown. Level 6 adds a flat vq and prints
 * only that.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoring : MonoBehaviour
{

    // Score Calculation is done after hide and seek The panel pops up
    public Text StageCompleted;
    public Text DistanceBonus;
    public Text AirBonus;
    public Text Penalty;
    public Text TimeBonus;
    public Text FinalScore;
    public Text Vq;

    /// <summary>
    /// These parts are held as fields so DisplayScore can print what the level method just
    /// computed.
    /// </summary>
    int stageCompletedScore;
    int timeBonus;
    int distanceBonus;
    int airBonus;
    int penalty;
    int finalScore;
    int vq;

    /// <summary>
    /// Static, so it is shared across instances; Start resets it to 0 and it only ever holds whole
    /// units.
    /// </summary>
    public static int totalDistance;
    Vector3 previousPosition;
    /// <summary>
    /// After each sample this stays in [0, 1), because the step is never negative and the cast
    /// truncates.
    /// </summary>
    float distanceFraction;

    void Start()
    {
        totalDistance = 0;
        previousPosition = transform.position;
        // The player is sampled once a second, so curves taken between samples count as straight
        // lines and the path comes out short.
        InvokeRepeating("CalculateDistance", 0f, 1f); //calculates distance every 1 seconds   
    }

    void CalculateDistance()
    {
        Vector3 playerPosition = transform.position;
        // Both heights are zeroed so jumps and falls add nothing; previousPosition regains its
        // real y at the end of each sample.
        playerPosition.y = 0;
        previousPosition.y = 0;
        // Whole units go to totalDistance and the fraction left is carried into the next sample.
        // The first sample is measured from where the player stood at Start.
        float step = (playerPosition - previousPosition).magnitude + distanceFraction;
        // Example: a carried 0.7 plus a move of 3.6 gives a step of 4.3, which adds 4 and leaves
        // 0.3.
        totalDistance += (int)step;
        distanceFraction = step - (int)step;
        previousPosition = transform.position;
    }


    /// <summary>
    /// Levels outside 1 to 6 match no branch, so no vq is added and no text changes.
    /// </summary>
    public void CalculateScore()
    {
        if (GamePlay.level == 1)
        {
            Level1Score();
        }
        if (GamePlay.level == 2)
        {
            Level2Score();
        }
        if (GamePlay.level == 3)
        {
            Level3Score();

        }
        if (GamePlay.level == 4)
        {
            Level4Score();
        }
        if (GamePlay.level == 5)
        {
            Level5Score();

        }
        if (GamePlay.level == 6)
        {
            Level6Score();

        }

    }

    /// <summary>
    /// The timer and letter counts are read at call time, so whatever values they hold then go into
    /// the score.
    /// </summary>
    public void Level1Score()
    {
        //Score Calculation Level 1
        stageCompletedScore = 5000;
        // The bands are separate ifs with no gaps between them, so one sets timeBonus. Example: a
        // timer of 45 still earns 5000, and 50 falls in (45, 55] for 4000.
        if (GamePlay.incrementTimer <= 45)
        {
            timeBonus = 5000;
        }
        if (GamePlay.incrementTimer > 45 && GamePlay.incrementTimer <= 55 )
        {
            timeBonus = 4000;
        }
        if (GamePlay.incrementTimer > 55 && GamePlay.incrementTimer <= 65)
        {
            timeBonus = 3000;
        }
        if (GamePlay.incrementTimer > 65 && GamePlay.incrementTimer <= 75)
        {
            timeBonus = 2000;
        }
        if (GamePlay.incrementTimer > 75 && GamePlay.incrementTimer <= 85)
        {
            timeBonus = 1000;
        }
        if (GamePlay.incrementTimer > 85)
        {
            timeBonus = 0;
        }
    
        // Grows negative once more than 2000 units are covered, and it has no floor, so a long
        // run takes points off the final score.
        distanceBonus = 2000 - totalDistance ;

        // Each letter caught in the air adds 200, and each wrong letter adds 200 to the penalty
        // that is subtracted below.
        airBonus = 200 * GamePlay.letterCollectedInAir;
        penalty = 200 * GamePlay.wrongLetterTouched;

        // Example: 5000 + 4000 + (2000 - 1500) + 400 - 200 = 9700, giving a vq of 4850.
        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        // The cast truncates toward zero and the floor lifts low results to 100. Example: a final
        // score of -500 gives -250, then 100.
        vq = (int)(0.5f * finalScore);
        if (vq < 100)
        {
            vq = 100;
        }

        // vq is added to the running total rather than replacing it, so scoring the same run twice
        // counts it twice.
        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
   
        // DisplayScore reads the fields set above, so it has to run after them.
        DisplayScore();
    }

    /// <summary>
    /// Same steps as Level1Score, with the 5000 band reaching 75 and each lower band ending at 90,
    /// 105, 120 and 130.
    /// </summary>
    public void Level2Score()
    {
        // Score Calculation Level 2

        stageCompletedScore = 5000;
        if (GamePlay.incrementTimer <= 75)
        {
            timeBonus = 5000;
        }
        if (GamePlay.incrementTimer > 75 && GamePlay.incrementTimer <= 90)
        {
            timeBonus = 4000;
        }
        if (GamePlay.incrementTimer > 90 && GamePlay.incrementTimer <= 105)
        {
            timeBonus = 3000;
        }
        if (GamePlay.incrementTimer > 105 && GamePlay.incrementTimer <= 120)
        {
            timeBonus = 2000;
        }
        if (GamePlay.incrementTimer > 120 && GamePlay.incrementTimer <= 130)
        {
            timeBonus = 1000;
        }
        if (GamePlay.incrementTimer > 130)
        {
            timeBonus = 0;
        }

        

        distanceBonus = 2000 -  totalDistance;

        airBonus = 200 * GamePlay.letterCollectedInAir;
        penalty = 200 * GamePlay.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        vq = (int)(0.5f * finalScore);
        if (vq < 100)
        {
            vq = 100;
        }

        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
       

        DisplayScore();
    }

    /// <summary>
    /// Same steps as Level1Score, with band edges at 100, 110, 120, 130 and 150.
    /// </summary>
    public void Level3Score()
    {
        //Score Calculation Level 3

        stageCompletedScore = 5000;
        if (GamePlay.incrementTimer <= 100)
        {
            timeBonus = 5000;
        }
        if (GamePlay.incrementTimer > 100 && GamePlay.incrementTimer <= 110)
        {
            timeBonus = 4000;
        }
        if (GamePlay.incrementTimer > 110 && GamePlay.incrementTimer <= 120)
        {
            timeBonus = 3000;
        }
        if (GamePlay.incrementTimer > 120 && GamePlay.incrementTimer <= 130)
        {
            timeBonus = 2000;
        }
        if (GamePlay.incrementTimer > 130 && GamePlay.incrementTimer <= 150)
        {
            timeBonus = 1000;
        }
        if (GamePlay.incrementTimer > 150)
        {
            timeBonus = 0;
        }

        

        distanceBonus = 2000 - totalDistance;
        airBonus = 200 * GamePlay.letterCollectedInAir;
        penalty = 200 * GamePlay.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        vq = (int)(0.5f * finalScore);
        if (vq < 100)
        {
            vq = 100;
        }

        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
        

        DisplayScore();
    }

    /// <summary>
    /// Same steps as Level1Score, with band edges at 180, 190, 200, 220 and 240, but distance
    /// counts at half weight.
    /// </summary>
    public void Level4Score()
    {
        //Score Calculation Level 4 

        stageCompletedScore = 5000;
        if (GamePlay.incrementTimer <= 180)
        {
            timeBonus = 5000;
        }
        if (GamePlay.incrementTimer > 180 && GamePlay.incrementTimer <= 190)
        {
            timeBonus = 4000;
        }
        if (GamePlay.incrementTimer > 190 && GamePlay.incrementTimer <= 200)
        {
            timeBonus = 3000;
        }
        if (GamePlay.incrementTimer > 200 && GamePlay.incrementTimer <= 220)
        {
            timeBonus = 2000;
        }
        if (GamePlay.incrementTimer > 220 && GamePlay.incrementTimer <= 240)
        {
            timeBonus = 1000;
        }
        if (GamePlay.incrementTimer > 240)
        {
            timeBonus = 0;
        }



        // Integer division drops an odd unit. Example: 3001 units costs 1500, leaving a distance
        // bonus of 500.
        distanceBonus = 2000 - (totalDistance/2);

        airBonus = 200 * GamePlay.letterCollectedInAir;
        penalty = 200 * GamePlay.wrongLetterTouched;
        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        vq = (int)(0.5f * finalScore);
        if (vq < 100)
        {
            vq = 100;
        }

        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
     
        DisplayScore();
    }

    /// <summary>
    /// Same steps as Level1Score, with band edges at 200, 220, 240, 260 and 290.
    /// </summary>
    public void Level5Score()
    {
        //Score Calculation Level 5
        stageCompletedScore = 5000;
        if (GamePlay.incrementTimer <= 200)
        {
            timeBonus = 5000;
        }
        if (GamePlay.incrementTimer > 200 && GamePlay.incrementTimer <= 220)
        {
            timeBonus = 4000;
        }
        if (GamePlay.incrementTimer > 220 && GamePlay.incrementTimer <= 240)
        {
            timeBonus = 3000;
        }
        if (GamePlay.incrementTimer > 240 && GamePlay.incrementTimer <=  260)
        {
            timeBonus = 2000;
        }
        if (GamePlay.incrementTimer > 260 && GamePlay.incrementTimer <= 290)
        {
            timeBonus = 1000;
        }
        if (GamePlay.incrementTimer > 290)
        {
            timeBonus = 0;
        }

        

        distanceBonus = 2000 - totalDistance;

        airBonus = 200 * GamePlay.letterCollectedInAir;
        penalty = 200 * GamePlay.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        vq = (int)(0.5f * finalScore);
        if (vq < 100)
        {
            vq = 100;
        }

        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
 
        DisplayScore();
    }
    /// <summary>
    /// No time, distance or letter parts are computed here, so the other score fields keep whatever
    /// values they already had.
    /// </summary>
    public void Level6Score()
    {
        vq = 10000;

        GlobalVariables.vq += vq;
        GlobalVariables.Save2();
   
        DisplayScoreLevel6();
    }

    //Displays Score for all levels except Level 6 
    private void DisplayScore()
    {

        // The penalty is printed with a leading minus on its positive value, while the distance
        // bonus can itself print as negative.
        StageCompleted.text =  "Completion Bonus : " + stageCompletedScore;
        TimeBonus.text = "Time Bonus : " + timeBonus;
        DistanceBonus.text = "Distance Bonus : " + distanceBonus;
        AirBonus.text = " Air Bonus :" + airBonus;
        Penalty.text = " Penalty : -" + penalty;
        FinalScore.text = " Final Score :" + finalScore;
        Vq.text = " VQ :" + vq;
    }

    //Displays Score for Level 6 
    private void DisplayScoreLevel6()
    {
        // Only the Vq text is written, so the other Text fields are not touched on level 6.
        Vq.text = " VQ :" + vq;
    }



}
