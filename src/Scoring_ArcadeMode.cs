using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scoring_ArcadeMode : MonoBehaviour
{
    //Text for showing the score sheet
    public Text StageCompleted;
    public Text DistanceBonus;
    public Text AirBonus;
    public Text Penalty;
    public Text TimeBonus;
    public Text FinalScore;

    //Text for showing the score in game and going between levels
    public Text CurrentScore;
    public Text HighScore;

    //Variables used to calculate final score
    int stageCompletedScore;
    int timeBonus;
    int distanceBonus;
    int airBonus;
    int penalty;
    int finalScore;

    //Used for distance bonus calculation
    public static int totalDistance;
    Vector3 previousPosition;
    float distanceFraction;

    //Instantiating leaderboard to be able to access its methods
    LeaderboardManager Lm = new LeaderboardManager();

    void Start()
    {
        totalDistance = 0;
        previousPosition = transform.position;
        InvokeRepeating("CalculateDistance", 0f, 1f); //calculates distance every 1 seconds   

       //this shows the user the highest score they have achieved in that level
       if (SceneManager.GetActiveScene().name == "Level1_ArcadeMode") 
        {
            // The "n0" format adds thousands separators and no decimals, so 12345 shows as
            // "12,345".
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL1HighScore.ToString("n0");
        }
       if (SceneManager.GetActiveScene().name == "Level2_ArcadeMode")
        {
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL2HighScore.ToString("n0");
        }
        if (SceneManager.GetActiveScene().name == "Level3_ArcadeMode")
        {
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL3HighScore.ToString("n0");
        }
        if (SceneManager.GetActiveScene().name == "Level4_ArcadeMode")
        {
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL4HighScore.ToString("n0");
        }
        if (SceneManager.GetActiveScene().name == "Level5_ArcadeMode")
        {
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL5HighScore.ToString("n0");
        }
        if (SceneManager.GetActiveScene().name == "Level6_ArcadeMode")
        {
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL6HighScore.ToString("n0");  
        }

        //this just displays the current score the user has achieved when they go to a new level
        CurrentScore.text = "Score :" + GlobalVariables.currentScore.ToString("n0");
    }

    //method to calculate the total distance travelled by the player
    void CalculateDistance()
    {
        Vector3 playerPosition = transform.position;
        playerPosition.y = 0;
        previousPosition.y = 0;
        // Whole units go to totalDistance and the fraction left is carried into the next sample.
        float step = (playerPosition - previousPosition).magnitude + distanceFraction;
        totalDistance += (int)step;
        distanceFraction = step - (int)step;
        previousPosition = transform.position;
    }

    //method to decide which level bonus to award the user at the end of the level
    public void CalculateScore()
    {
        // Level and timer values are read from GamePlay_KidMode, not GamePlay.
        if (GamePlay_KidMode.level == 1)
        {
            Level1Score();
        }
        if (GamePlay_KidMode.level == 2)
        {
            Level2Score();
        }
        if (GamePlay_KidMode.level == 3)
        {
            Level3Score();

        }
        if (GamePlay_KidMode.level == 4)
        {
            Level4Score();
        }
        if (GamePlay_KidMode.level == 5)
        {
            Level5Score(); 
        }
        if (GamePlay_KidMode.level == 6)
        {
            Level6Score();
        }

    }

    //score calculation related to level 1
    public void Level1Score()
    {

        stageCompletedScore = 500;
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer <= 45) 
        {
            timeBonus = 500;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 45 && GamePlay_KidMode.incrementTimer <= 55 )
        {
            timeBonus = 400;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 55 && GamePlay_KidMode.incrementTimer <= 65)
        {
            timeBonus = 300;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 65 && GamePlay_KidMode.incrementTimer <= 75)
        {
            timeBonus = 200;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 75 && GamePlay_KidMode.incrementTimer <= 85)
        {
            timeBonus = 100;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 85)
        {
            timeBonus = 0;
        }
    
        // Integer division truncates toward zero. 1500 units give 50, while 2500 units give -50, a
        // deduction.
        distanceBonus = (2000 - totalDistance) /10 ;

        airBonus = 20 * GamePlay_KidMode.letterCollectedInAir;
        penalty = 20 * GamePlay_KidMode.wrongLetterTouched;

        // Example: 500 + 400 + 50 + 2 × 20 - 20 = 970.
        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;

        // currentScore builds up over the whole arcade run; calling this again for the same level
        // adds the score a second time.
        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 1, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL1HighScore)
        {
            GlobalVariables.ArcadeModeL1HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL1HighScore.ToString("n0");

            // Save4 runs before the leaderboard call, so the local best is kept no matter what
            // that call does.
            GlobalVariables.Save4();

            // Only sent when the stored best is beaten; each level reports to its own leaderboard
            // method.
            Lm.AddScoreGreenWorldAM(GlobalVariables.ArcadeModeL1HighScore); //new high score is sent the server
        }

        DisplayScore();
    }

    //score calculation related to level 2
    public void Level2Score()
    {
        stageCompletedScore = 500;
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer <= 75)
        {
            timeBonus = 500;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 75 && GamePlay_KidMode.incrementTimer <= 90)
        {
            timeBonus = 400;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 90 && GamePlay_KidMode.incrementTimer <= 105)
        {
            timeBonus = 300;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 105 && GamePlay_KidMode.incrementTimer <= 120)
        {
            timeBonus = 200;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 120 && GamePlay_KidMode.incrementTimer <= 130)
        {
            timeBonus = 100;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 130)
        {
            timeBonus = 0;
        }


        distanceBonus = (2000 -  totalDistance) /10;

        airBonus = 20 * GamePlay_KidMode.letterCollectedInAir;
        penalty = 20 * GamePlay_KidMode.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;


        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 2, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL2HighScore)
        {
            GlobalVariables.ArcadeModeL2HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL2HighScore.ToString("n0");

            GlobalVariables.Save4();

            Lm.AddScoreSnowWorldAM(GlobalVariables.ArcadeModeL2HighScore);//new high score is sent the server
        }
        DisplayScore();
    }


    //score calculation related to level 3
    public void Level3Score()
    {
        stageCompletedScore = 500;
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer <= 100)
        {
            timeBonus = 500;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 100 && GamePlay_KidMode.incrementTimer <= 110)
        {
            timeBonus = 400;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 110 && GamePlay_KidMode.incrementTimer <= 120)
        {
            timeBonus = 300;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 120 && GamePlay_KidMode.incrementTimer <= 130)
        {
            timeBonus = 200;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 130 && GamePlay_KidMode.incrementTimer <= 150)
        {
            timeBonus = 100;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 150)
        {
            timeBonus = 0;
        }

        

        distanceBonus = (2000 - totalDistance) /10;

        airBonus = 20 * GamePlay_KidMode.letterCollectedInAir;
        penalty = 20 * GamePlay_KidMode.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;

        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 3, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL3HighScore)
        {
            GlobalVariables.ArcadeModeL3HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL3HighScore.ToString("n0");

            GlobalVariables.Save4();

            Lm.AddScoreDesertWorldAM(GlobalVariables.ArcadeModeL3HighScore);//new high score is sent the server
        }


        DisplayScore();
    }


    //score calculation related to level 4
    public void Level4Score()
    {
        stageCompletedScore = 500;
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer <= 180)
        {
            timeBonus = 500;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 180 && GamePlay_KidMode.incrementTimer <= 190)
        {
            timeBonus = 400;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 190 && GamePlay_KidMode.incrementTimer <= 200)
        {
            timeBonus = 300;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 200 && GamePlay_KidMode.incrementTimer <= 220)
        {
            timeBonus = 200;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 220 && GamePlay_KidMode.incrementTimer <= 240)
        {
            timeBonus = 100;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 240)
        {
            timeBonus = 0;
        }



        // Level 4 halves the distance before dividing: 3000 units give (2000 - 1500) / 10 = 50.
        distanceBonus = (2000 - (totalDistance/2))/10;

        airBonus = 20 * GamePlay_KidMode.letterCollectedInAir;
        penalty = 20 * GamePlay_KidMode.wrongLetterTouched;
        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;

        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 4, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL4HighScore)
        {
            GlobalVariables.ArcadeModeL4HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL4HighScore.ToString("n0");

            GlobalVariables.Save4();

            Lm.AddScoreWaterWorldAM(GlobalVariables.ArcadeModeL4HighScore);//new high score is sent the server

        }

        DisplayScore();
    }

    public void Level5Score()
    {
        //Score Calculation Level 5
        stageCompletedScore = 500;
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer <= 200)
        {
            timeBonus = 500;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 200 && GamePlay_KidMode.incrementTimer <= 220)
        {
            timeBonus = 400;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 220 && GamePlay_KidMode.incrementTimer <= 240)
        {
            timeBonus = 300;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 240 && GamePlay_KidMode.incrementTimer <=  260)
        {
            timeBonus = 200;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 260 && GamePlay_KidMode.incrementTimer <= 290)
        {
            timeBonus = 100;
        }
        //score varies based on time taken
        if (GamePlay_KidMode.incrementTimer > 290)
        {
            timeBonus = 0;
        }

        

        distanceBonus = (2000 - totalDistance)/10;

        airBonus = 20 * GamePlay_KidMode.letterCollectedInAir;
        penalty = 20 * GamePlay_KidMode.wrongLetterTouched;

        finalScore = stageCompletedScore + timeBonus + distanceBonus + airBonus - penalty;
        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 5, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL5HighScore)
        {
            GlobalVariables.ArcadeModeL5HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL5HighScore.ToString("n0");

            GlobalVariables.Save4();

            Lm.AddScoreSpaceWorldAM(GlobalVariables.ArcadeModeL5HighScore);//new high score is sent the server
        }

        DisplayScore();
    }

    public void Level6Score()
    {

        // A fixed 3000 points, with no time, distance, air or penalty parts.
        finalScore = 3000;
        GlobalVariables.currentScore += finalScore;

        //if the new score is higher than the users high score for level 6, the new high score is updated on the server.
        if (GlobalVariables.currentScore > GlobalVariables.ArcadeModeL6HighScore)
        {
            GlobalVariables.ArcadeModeL6HighScore = GlobalVariables.currentScore;
            HighScore.text = "High Score : " + GlobalVariables.ArcadeModeL6HighScore.ToString("n0");

            GlobalVariables.Save4();

            Lm.AddScoreDeathWorldAM(GlobalVariables.ArcadeModeL6HighScore);//new high score is sent the server
        }

        // Only the total and final score texts are set; the other sheet texts keep whatever they
        // showed before.
        DisplayScoreLevel6();
    }

    //displays the bonues and score for all levels except level 6
    private void DisplayScore()
    {

        StageCompleted.text =  "Completion Bonus : " + stageCompletedScore;
        TimeBonus.text = "Time Bonus : " + timeBonus;
        DistanceBonus.text = "Distance Bonus : " + distanceBonus;
        // The penalty is shown after a minus sign, so a value of 40 displays as "-40".
        AirBonus.text = " Air Bonus :" + airBonus;
        Penalty.text = " Penalty : -" + penalty;
        FinalScore.text = " Final Score :" + finalScore;
        CurrentScore.text = "Score :" + GlobalVariables.currentScore.ToString("n0");


    }

    //displays the score for level 6
    //it is separate because level six has no time bonus, distance bonus, or penalties compared to other levels. It is a boss battle
    private void DisplayScoreLevel6()
    {

        CurrentScore.text = "Score :" + GlobalVariables.currentScore.ToString("n0");
        FinalScore.text = " Final Score :" + finalScore.ToString();
    }



}
