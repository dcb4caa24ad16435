using UnityEngine;

public class PurpleBomb : FallingBlock
{
    /// <summary>
    /// Large negative value, also multiplied by any current multiplier.
    /// </summary>
    public int points = -1000;

    /* Start is called before the first frame update */
    void Start()
    {
        SetPointAmount(points);
    }
}
