// The engine's part: builds the game's scene from the scripts in src/ and runs it from standard
// input, a line at a time (see README.md).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Both enemies, in Build's order; a destroyed one compares equal to null, which State prints
    /// as "bird gone".
    /// </summary>
    static GameObject[] birds;

    public static void Main()
    {
        Build();
        // Starting with an empty line runs one keyless frame, so every component gets Start before
        // any input is read; ReadLine returning null ends the loop.
        for (var line = ""; line != null; line = Console.ReadLine()) Run(line);
    }

    public static void Build()
    {
        Engine.NewScene();
        new GameObject("Ground").AddComponent<Collider>();
        Player(true);
        var camera = new GameObject("MainCamera");
        camera.AddComponent<CamFollow>();
        // A second player built out of the scene is handed over as prefabPlayer; it is neither
        // found by tag nor stepped.
        camera.AddComponent<CharFunction>().prefabPlayer = Player(false);
        camera.AddComponent<Collider>();
        // The skull is kept out of the scene, so it cannot be found by tag while it stays there;
        // it becomes the loot of the second bird.
        var skull = new GameObject("Skull", false);
        skull.AddComponent<Collider>();
        birds = new[] { Bird(10, null), Bird(20, skull) };
    }

    static GameObject Player(bool inScene)
    {
        var player = new GameObject("Player", inScene);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<Animation>();
        player.AddComponent<CharMove>();
        player.AddComponent<WeaponAttack>().comboDur = 0.5f;
        player.AddComponent<GetLoot>();
        return player;
    }

    static GameObject Bird(float x, GameObject loot)
    {
        var bird = new GameObject("Enemy");
        bird.transform.position = new Vector3(x, 0, 0);
        var ai = bird.AddComponent<EnemyAI>();
        (ai.Speed, ai.Boss, ai.OriginalLoot) = (2, loot != null, loot);
        bird.AddComponent<EnemyDamage>().damage = 20;
        bird.AddComponent<Collider>();
        bird.AddComponent<WobbleWalk>();
        return bird;
    }

    // "touch", "enter" or "leave" and two tags send a contact both ways; else a frame with the keys named.
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Three or more words starting with touch, enter or leave pick a message; anything else is
        // a frame, including "touch Player" with only two words.
        var message = words.Length < 3 ? null : words[0] switch
        {
            "touch" => "OnCollisionEnter", "enter" => "OnTriggerEnter", "leave" => "OnTriggerExit", _ => null
        };
        if (message == null)
        {
            // Key names are matched ignoring case, so "space" works; a word that names no KeyCode
            // makes Enum.Parse throw.
            Engine.Step(words.Select(w => Enum.Parse<KeyCode>(w, true)).ToArray());
            Console.WriteLine(State());
            return;
        }
        GameObject a = Find(words[1]), b = Find(words[2]);
        if (a == null || b == null) return;
        // A collision gets a Collision naming the other object, and a trigger gets the other's
        // Collider, so each side learns whom it met.
        object Contact(GameObject other) => message == "OnCollisionEnter" ? new Collision { gameObject = other } : other.GetComponent<Collider>();
        a.SendMessage(message, Contact(b));
        b.SendMessage(message, Contact(a));
    }

    static GameObject Find(string tag)
    {
        var found = GameObject.FindGameObjectWithTag(tag);
        if (found == null) Console.WriteLine($"nothing in the scene is tagged {tag}");
        return found;
    }

    static string State()
    {
        var player = Find("Player");
        var camera = Find("MainCamera");
        var life = camera.GetComponent<CharFunction>();
        // Heading is rounded to whole degrees before % 360, so 359.7 rounds to 360 and prints as
        // 0.
        var line = $"player {player.transform.position} heading {MathF.Round(player.transform.eulerAngles.y) % 360}"
            + $" floating {player.GetComponent<CharMove>().isFloating} heavy {player.GetComponent<WeaponAttack>().isHeavy}"
            + $" | camera {camera.transform.position} health {life.maxHP} loot {life.lootCount}";
        foreach (var bird in birds)
            line += bird == null ? " | bird gone" : $" | bird HP {bird.GetComponent<EnemyAI>().HP} agro {bird.GetComponent<EnemyAI>().Agro} at {bird.transform.position}";
        var skull = GameObject.FindGameObjectWithTag("Skull");
        return skull == null ? line : line + $" | skull at {skull.transform.position}";
    }
}
