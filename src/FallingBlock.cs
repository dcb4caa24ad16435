/*
 * Holds a falling block's point value, which each subclass sets at Start, and reports it to the
 * score when caught.
 */
using UnityEngine;

public class FallingBlock : MonoBehaviour
{
    protected int pointAmount;
    public ScoreController scrController;

    protected void SetPointAmount(int points) 
    {
        pointAmount = points;
    }

    public void GotCaught() 
    {
        scrController.UpdateScore(pointAmount);
        Destroy(this.gameObject);
    }

    public int GetPointValue() 
    {
        return pointAmount;
    }
}
