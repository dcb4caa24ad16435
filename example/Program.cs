// The start: does the engine's part for the game's scripts (scene, frames, input, landings,
// showing the texts) and plays one round. Arguments: the round's seconds; standard input: drags,
// a line each, `seconds x y` in screen pixels.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float Step = 0.02f, FallSpeed = 8, HalfWidth = 1, FloorY = -2;
float round = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 20;
string input = System.Console.IsInputRedirected ? System.Console.In.ReadToEnd() : "";
Queue<float[]> drags = new Queue<float[]>(input.Split('\n', System.StringSplitOptions.RemoveEmptyEntries)
    .Select(line => line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray())
    .OrderBy(drag => drag[0]));

/* The scene: a camera that sees from the spawner down to the floor */
GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
camera.transform.position = new Vector3(0, 3, -10);

ScoreController score = new GameObject("ScoreController").AddComponent<ScoreController>();
score.scoreText = new Text { text = "Score: 0" };
score.multiplierText = new Text { text = "Multiplier: x1" };
score.comboText = new Text { text = "Combo: 0" };

Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
spawner.star = Prefab<Star>("Star");
spawner.blueCube = Prefab<BlueCube>("BlueCube");
spawner.purpleBomb = Prefab<PurpleBomb>("PurpleBomb");
spawner.scoreController = score;
spawner.from = new Vector3(-4, 8, 0);
spawner.to = new Vector3(4, 8, 0);
spawner.speed = 0.25f;
spawner.timeBetweenSpawns = 0.1f;
spawner.delayToBlue = 3;
spawner.delayToBombs = 6;

Catcher catcher = new GameObject("Catcher").AddComponent<Catcher>();
BlockDestroyer floor = new GameObject("Floor").AddComponent<BlockDestroyer>();
floor.transform.position = new Vector3(0, FloorY, 0);

GameObject redCube = new GameObject("RedCube") { tag = "FallingBlock" };
redCube.AddComponent<RedCube>().scrController = score;
redCube.transform.position = new Vector3(0, 2, 0);

/* The frames */
while (Time.time < round)
{
    while (drags.Count > 0 && drags.Peek()[0] <= Time.time)
    {
        float[] drag = drags.Dequeue();
        Input.mousePosition = new Vector3(drag[1], drag[2], 0);
        catcher.gameObject.SendMessage("OnMouseDrag");
    }
    Engine.Frame(Step);

    /* Blocks fall; one that comes down to the paddle within its half-width is caught, else it lands on the floor */
    Vector3 paddle = catcher.transform.position;
    foreach (FallingBlock block in Object.FindObjectsOfType<FallingBlock>())
    {
        Vector3 from = block.transform.position;
        block.transform.position = new Vector3(from.x, from.y - FallSpeed * Step, from.z);
        bool caught = from.y > paddle.y && block.transform.position.y <= paddle.y && System.Math.Abs(from.x - paddle.x) <= HalfWidth;
        if (caught || block.transform.position.y <= FloorY)
        {
            (caught ? catcher.gameObject : floor.gameObject).SendMessage("OnCollisionEnter", new Collision(block.gameObject));
            System.Console.WriteLine($"{Time.time,6:F2}s  {block.gameObject.name,-10} x {from.x,5:F2}  {(caught ? "caught" : "missed")}  {score.scoreText.text}  {score.multiplierText.text}  {score.comboText.text}");
        }
    }
}

static T Prefab<T>(string name) where T : Component, new()
{
    GameObject prefab = new GameObject(name) { tag = "FallingBlock" };
    prefab.SetActive(false);
    return prefab.AddComponent<T>();
}
