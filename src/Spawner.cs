using UnityEngine;

public class Spawner : MonoBehaviour
{
    public Star star;
    public BlueCube blueCube;
    public PurpleBomb purpleBomb;

    /* Controller that is other scripts need, reused the same controller for all objects */
    public ScoreController scoreController;

    /*spawn timers */
    private float nextSpawnTime;
    public float timeBetweenSpawns;

    /* rand spawn controller for blues and bombs */
    private float randVal;
    private float timeToBombs;
    public float delayToBombs;

    /* rand spawn controller for blues*/
    private float timeToBlue;
    public float delayToBlue;

    /* Movement variables */
    public Vector3 from = new Vector3();
    public Vector3 to = new Vector3();
    /// <summary>
    /// Full sweeps per second; 1.0 moves from one end and back each second.
    /// </summary>
    public float speed = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        // Both thresholds are absolute times measured from this spawner's start.
        timeToBombs = Time.time + delayToBombs;
        timeToBlue = Time.time + delayToBlue;
    }

    // Update is called once per frame
    void Update()
    {
        /* Rand val for next spawn */
        randVal = Random.value;

        /* Move spawn points between specified arguments */
        float t = (Mathf.Sin(Time.time * speed * Mathf.PI * 2) + 1.0f) / 2.0f;
        // t runs from 0 to 1 and back, so the spawner swings between the two points.
        this.transform.position = Vector3.Lerp(from, to, t);

        /* Spawn new falling object after set amount of time */
        if(Time.time > nextSpawnTime)
        {
            // Spacing is measured from when a spawn happens, so late frames push later spawns
            // back.
            nextSpawnTime = Time.time + timeBetweenSpawns;

            /* Check state to decide if blues or bombs should spawn */
            if(Time.time > timeToBombs)
            {
                SpawnWithBombs();
            }
            else if(Time.time > timeToBlue)
            {
                SpawnWithBlues();
            }
            else 
            {
                Spawn();
            } 
        }
    }

    /* Spawns only good stuff */
    void Spawn()
    {
        Star clone;
        // Each clone gets the shared score controller, since prefabs cannot hold a scene
        // reference.
        clone = Instantiate(star, transform.position, Quaternion.identity);
        clone.scrController = scoreController;
    }

    /* Spawns things in 3/4ths good 1/4th bad */
    void SpawnWithBlues()
    {
        // randVal is in 0 to 1, so 0.25 gives a one in four chance of a bad cube.
        if(randVal >= 0.0f && randVal < 0.25f) 
        {
            BlueCube clone;
            clone = Instantiate(blueCube, transform.position, Quaternion.identity);
            clone.scrController = scoreController;
        } 
        else if(randVal >= 0.25)
        {
            Star clone;
            clone = Instantiate(star, transform.position, Quaternion.identity);
            clone.scrController = scoreController;
        }
    }

    /* Spawns things in 7/10ths good, 1/4th bad, and 1/20th bombs */
    void SpawnWithBombs()
    {
        if(randVal >= 0.0f && randVal < 0.25f) 
        {
            BlueCube clone;
            clone = Instantiate(blueCube, transform.position, Quaternion.identity);
            clone.scrController = scoreController;
        } 
        else if(randVal >= 0.25 && randVal < 0.95f)
        {
            Star clone;
            clone = Instantiate(star, transform.position, Quaternion.identity);
            clone.scrController = scoreController;
        }
        else if(randVal >= 0.95)
        {
            PurpleBomb clone;
            clone = Instantiate(purpleBomb, transform.position, Quaternion.identity);
            clone.scrController = scoreController;
        }
    }
}
