// The start: builds the scene, runs its first frame, then turns each typed command into frames,
// input, collisions, triggers or button presses, and prints a status line after it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame advances the clock by 1/60 second before time scaling, so "wait" turns
    /// seconds into frames at 60 per second.
    /// </summary>
    const float FrameTime = 1 / 60f;

    public static void Main(string[] args)
    {
        // An optional first argument of the form WIDTHxHEIGHT, such as 720x1280, sets the screen
        // to 720 by 1280; it is parsed before the scene is built and outside the try below, so a
        // malformed one ends the program.
        if (args.Length > 0) {
            string[] size = args[0].Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        Scene.Build();
        // One frame right after building runs every Start before the first status line, so that
        // line already shows the initialised scene.
        PlayerLoop.Frame(FrameTime);
        Status();
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            if (words[0] == "quit") {
                // The loop walks a copy of the scene list, so handlers that add or remove objects
                // do not disturb it; inactive objects get the message too.
                foreach (GameObject go in GameObject.all.ToArray()) {
                    go.SendMessage("OnApplicationQuit");
                }
                return;
            }
            // A failing command, such as an unknown word, a missing argument or a number that does
            // not parse, prints its message and the loop goes on; the status line is printed
            // either way.
            try {
                Run(words);
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            Status();
        }
    }

    static void Run(string[] words)
    {
        switch (words[0]) {
            case "wait":
                // Seconds become a frame count: "wait 0.5" runs 30 frames, "wait 0.01" rounds 0.6
                // up to one frame, and zero or a negative time runs none.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--) {
                    PlayerLoop.Frame(FrameTime);
                }
                break;
            case "tilt":
                // Only the x tilt is set, and it stays until the next tilt command.
                Input.acceleration = new Vector3(float.Parse(words[1]), 0, 0);
                break;
            case "touch":
                var at = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                // The phase comes from the previous finger: none down gives Began, a new position
                // gives Moved and the same position gives Stationary, so "touch 3 4" twice gives
                // Began and then Stationary.
                Vector2? before = Input.finger?.position;
                bool moved = before?.x != at.x || before?.y != at.y;
                Input.finger = new Touch { position = at, phase = before == null ? TouchPhase.Began : moved ? TouchPhase.Moved : TouchPhase.Stationary };
                PlayerLoop.Frame(FrameTime);
                // After its one frame the touch is left as a held, unmoving finger, so frames run
                // later by wait see Stationary until release.
                Input.finger = new Touch { position = at, phase = TouchPhase.Stationary };
                break;
            case "release":
                Input.finger = null;
                PlayerLoop.Frame(FrameTime);
                break;
            case "enter":
            case "leave":
                // The trigger target must be active; the collider passed is the first Collider2D
                // on whatever Find gives for Player, active or not.
                Find(words[1], true).SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", Find("Player").GetComponent<Collider2D>());
                break;
            case "move":
                // The new position gets z 0 through the Vector2 conversion, and no frame runs, so
                // scripts only see it on the next one.
                Find(words[1]).transform.position = new Vector2(float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "hit":
                // Each object is told of the other, a first and then b.
                GameObject a = Find(words[1], true), b = Find(words[2], true);
                a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
                break;
            case "click":
                // Unlike Find, this matches names only and takes the last active match, so a
                // button in a dialog copied later, such as a copy's Accept, wins over an earlier
                // object of the same name.
                Button button = GameObject.all.LastOrDefault(g => g.name == words[1] && g.activeInHierarchy)?.GetComponent<Button>();
                if (button == null) {
                    throw new ArgumentException("no active button " + words[1]);
                }
                button.onClick.Invoke();
                break;
            case "slide":
                Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]);
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static GameObject Find(string name, bool active = false)
    {
        // Takes the first object in scene-list order whose name or tag equals the word; with
        // active set, inactive ones are skipped, and no match throws, which Main prints.
        GameObject go = GameObject.all.FirstOrDefault(g => (g.name == name || g.tag == name) && (!active || g.activeInHierarchy));
        if (go == null) {
            throw new ArgumentException("nothing named " + name);
        }
        return go;
    }

    static IEnumerable<GameObject> Tree(GameObject go)
    {
        // The object first, then each child's subtree in order, inactive ones included.
        return go.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(go);
    }

    static void Show(GameObject go)
    {
        // Position and rotation always appear; the optional parts below are added only for
        // components on the object itself.
        var parts = new List<string> { go.name + " at " + go.transform.position, "rotation " + go.transform.eulerAngles.z.ToString("0.##") };
        if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body) {
            parts.Add("velocity " + body.velocity);
        }
        if (go.GetComponent<SliderJoint2D>() is SliderJoint2D joint) {
            parts.Add("motor " + joint.motor.motorSpeed);
        }
        if (go.GetComponent<AudioSource>() is AudioSource source) {
            parts.Add("volume " + source.volume);
        }
        if (go.GetComponent<Camera>() is Camera camera) {
            parts.Add("size " + camera.orthographicSize.ToString("0.##"));
        }
        // Sprites and texts are gathered from the whole subtree; a renderer or image with no
        // sprite shows as none.
        List<Component> components = Tree(go).SelectMany(g => g.components).ToList();
        IEnumerable<Sprite> sprites = components.OfType<SpriteRenderer>().Select(r => r.sprite).Concat(components.OfType<Image>().Select(i => i.sprite));
        if (sprites.Any()) {
            parts.Add("sprites " + string.Join(" ", sprites.Select(s => s?.name ?? "none")));
        }
        foreach (Text t in components.OfType<Text>()) {
            parts.Add("text \"" + t.text + "\"");
        }
        parts.Add("active " + go.activeInHierarchy);
        Console.WriteLine(string.Join(", ", parts));
    }

    static void Status()
    {
        // Coins are bullet scripts whose isDeadly is false, counted over every object in the list,
        // active or not; shots are the active objects tagged bullet minus that count.
        int coins = GameObject.all.Count(g => g.GetComponent<bullet>() is bullet b && !b.isDeadly);
        // Active wins over held, so held only shows when the magnet is owned but not running.
        string magnet = coinMagnet.IsEnabled() ? "active" : GameLogic.hasMagnet ? "held" : "none";
        Console.WriteLine("time " + Time.time.ToString("0.##") + " playing " + GameLogic.playing + " score " + GameLogic.score
            + " money " + GameLogic.money + " high " + UnityEngine.Object.FindObjectOfType<GameLogic>().highScore
            + " lives " + Player.numLives + "/" + Player.maxLives + " gravity " + GameLogic.GravityDirection + " " + Physics2D.gravity
            + " turrets " + GameObject.FindGameObjectsWithTag("turret").Length
            + " shots " + (GameObject.FindGameObjectsWithTag("bullet").Length - coins) + " coins " + coins
            + " magnet " + magnet + " timeScale " + Time.timeScale);
    }
}
