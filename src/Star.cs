using UnityEngine;

public class Star : FallingBlock
{
    /// <summary>
    /// Same value as RedCube, so both count as good catches.
    /// </summary>
    public int points = 5;

    /* Start is called before the first frame update */
    void Start()
    {
        SetPointAmount(points);
    }

    /* Update is called once per frame */
    void Update()
    {
        
    }
}
