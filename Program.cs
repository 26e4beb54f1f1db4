/*
 * Registers a level-building method under the scene name "Level" and reads console lines, each
 * giving held keys and a frame count. For each frame it steps the engine and prints the score text
 * and the player's and camera's position and scale. LoadScene only queues the level, and
 * BuildLevel runs inside the first Engine.Step, so player, camera and score are null until Main
 * has stepped once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static Transform player, camera;
    static Text score;

    public static void LoadLevel()
    {
        // NameToLayer gives each name's index in this array, so Default is 0, ground 1 and
        // obstacle 2, and reordering the array renumbers the layers.
        Engine.layers = new[] { "Default", "ground", "obstacle" };
        Engine.levels["Level"] = BuildLevel;
        SceneManager.LoadScene("Level");
    }

    static GameObject Box(string layer, Vector3 position, Vector3 size) =>
        new GameObject { layer = LayerMask.NameToLayer(layer), transform = { position = position, localScale = size } }.AddComponent<Collider>().gameObject;

    // The level that Unity's editor would hold
    static void BuildLevel()
    {
        // The ground's top face is at y 0 and it spans z 0 to 200, so the unit box centred at y
        // 0.5 starts out resting on it.
        Box("ground", new Vector3(0, -0.5f, 100), new Vector3(10, 1, 200));
        Box("obstacle", new Vector3(-2, 0.5f, 30), new Vector3(6, 1, 0.5f));
        var body = Box("Default", new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
        player = body.transform;
        body.AddComponent<Rigidbody>();
        body.AddComponent<Player>().moveSpeed = new Vector3(50, 2000, 500);
        body.AddComponent<PlayerCollision>();
        new GameObject().AddComponent<GameManager>();
        var follow = new GameObject().AddComponent<CameraFollow>();
        follow.target = player;
        follow.offset = new Vector3(0, 2, -6);
        camera = follow.transform;
        score = new GameObject().AddComponent<Text>();
        score.gameObject.AddComponent<ScoreText>().player = player;
    }

    static string Show(Vector3 v) => $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";

    public static void Main()
    {
        LoadLevel();
        for (string line; (line = System.Console.ReadLine()) != null;)
        {
            var parts = line.Split(' ');
            // A key is held when its name appears anywhere in the uppercased first word, so "wd"
            // holds W and D, and a line such as " 100" holds no key.
            Engine.keys = System.Enum.GetValues<KeyCode>().Where(key => parts[0].ToUpper().Contains(key + "")).ToArray();
            // With no second word the line runs one frame; int.Parse throws if the count is not a
            // number.
            for (int frame = parts.Length > 1 ? int.Parse(parts[1]) : 1; frame > 0; frame--)
            {
                Engine.Step();
                System.Console.WriteLine($"score {score.text} player {Show(player.position)} scale {Show(player.localScale)} camera {Show(camera.position)}");
            }
        }
    }
}
