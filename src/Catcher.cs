/*
 * Lets the player drag the catcher with the mouse and turns each falling block it touches into
 * score.
 */
using UnityEngine;

public class Catcher : MonoBehaviour
{
    /* Start is called before the first frame update */
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDrag() 
    {
        float distance_to_screen;
        Vector3 pos_move;
        // Projecting the mouse at the catcher's own screen depth keeps it at the same camera
        // distance, and only x and z follow the mouse.
        Vector3 screen_pos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
        distance_to_screen = screen_pos.z;
        pos_move = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));
        transform.position = new Vector3(pos_move.x, transform.position.y, pos_move.z);
    }

    private void OnCollisionEnter(Collision col) 
    {
        if(col.gameObject.tag == "FallingBlock") 
        {
            col.gameObject.GetComponent<FallingBlock>().GotCaught();
            Destroy(col.gameObject);
        } 
    }
}
