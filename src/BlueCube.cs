using UnityEngine;

public class BlueCube : FallingBlock
{
    /// <summary>
    /// Negative, so a catch costs points and resets the combo.
    /// </summary>
    public int points = -3;

    /* Start is called before the first frame update */
    void Start()
    {
        SetPointAmount(points);
    }

    /* Update is called once per frame */
    void Update() {}
}
