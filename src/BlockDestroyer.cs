using UnityEngine;

public class BlockDestroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Removes any block that reaches this object without being caught, so it never scores.
    /// </summary>
    private void OnCollisionEnter(Collision col) 
    {
        if(col.gameObject.tag == "FallingBlock") 
        {
            Destroy(col.gameObject);
        }
    }
}
