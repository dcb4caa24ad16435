using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour
{
    int score;

    /* Text fields for ingame */
    public Text scoreText;
    public Text multiplierText;
    public Text comboText;

    /* values to track combo/multiplier */
    int comboCount = 0;
    int multiplier = 1;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateScore(int points) 
    {
        /* Track combo count */
        updateCombo(points);
     
        // Combo is updated first, so a bad catch scores at the already reset multiplier only if
        // the multiplier was already 1; the multiplier itself resets after scoring.
        score += points * multiplier;

        // Runs after scoring, so the fifth good catch in a row still scores at the old multiplier.
        updateMultiplier();
        /* Update text */
        scoreText.text = "Score: " + score.ToString();
        multiplierText.text = "Multiplier: x" + multiplier.ToString();
        comboText.text = "Combo: " + comboCount.ToString();
    }

    void updateCombo(int points) 
    {
        /* Increase combo count if positive points, reset combo if negative points */
        if(points > 0) 
        {
            comboCount+=1;
        } 
        else 
        {
            // Zero points also count as a bad catch and break the combo.
            comboCount = 0;
        }
    }

    void updateMultiplier()
    {
        /* Updates muiltiplier if combo is above 5 for the ith time where i is the new combo multiplier */
        if(comboCount == 0) 
        {
            multiplier = 1;
        }
        else if(comboCount % 5 == 0) 
        {
            // Rises by one at every fifth consecutive good catch: combo 5 gives x2, combo 10 gives
            // x3.
            multiplier += 1;
        }
    }
}
