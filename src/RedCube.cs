using UnityEngine;

public class RedCube : FallingBlock
{
    /// <summary>
    /// Positive, so a catch builds the combo.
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
