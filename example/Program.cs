// The start: a console host that plays the Unity engine's part. It registers the scenes, loads TitleScene,
// then runs one typed command a line, each followed by one frame (see README.md for the commands).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public static class Program {
    /// <summary>
    /// Name of the most recently loaded scene, written by the sceneLoaded handler registered in
    /// start and printed by show.
    /// </summary>
    static string scene;
    /// <summary>
    /// Set by Application.quitting; it ends the input loop in Main and cuts a running frames loop
    /// short.
    /// </summary>
    static bool quit;

    public static void Main(string[] args) {
        // An optional first argument seeds Random, so the same seed gives the same random sequence
        // on every run; a non-numeric argument makes int.Parse throw.
        if (args.Length > 0) {
            Random.InitState(int.Parse(args[0]));
        }
        Application.quitting += () => quit = true;
        start();
        string line;
        // Reads until end of input or until quitting has been raised.
        while (!quit && (line = Console.ReadLine()) != null) {
            command(line);
        }
    }

    public static void start() {
        Scenes.register();
        // Subscribed before the first LoadScene so the title scene's load can reach the handler
        // too.
        SceneManager.sceneLoaded += (loaded, mode) => {
            scene = loaded.name;
            Console.WriteLine("scene: " + scene);
        };
        SceneManager.LoadScene("TitleScene");
    }

    public static void command(string line) {
        // At most three words: the third keeps the rest of the line, inner spaces included, so
        // "move 1 0 2" gives "move", "1" and "0 2", and "type NameField Ann Lee" keeps "Ann Lee"
        // whole.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        // Find only sees objects active in the hierarchy, so a hidden object gives null here.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // The four verbs that need an object report a missing one and skip their action, but a
        // frame still runs at the end.
        if ((verb == "click" || verb == "touch" || verb == "leave" || verb == "type") && target == null) {
            Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : ""));
        } else if (verb == "click" && words.Length == 3) {
            target.SendMessage(words[2]);
        } else if (verb == "press") {
            // The word must name a KeyCode member exactly, or Enum.Parse throws.
            EngineHost.pressKey(Enum.Parse<KeyCode>(words[1]));
        } else if (verb == "move") {
            // Arguments are x, y and seconds: "move 1 0 2" holds Horizontal at 1 and Vertical at 0
            // for 120 frames, then releases both, and the frame at the end runs with the axes
            // released.
            string[] values = words[2].Split(' ');
            EngineHost.holdAxis("Horizontal", float.Parse(words[1]));
            EngineHost.holdAxis("Vertical", float.Parse(values[0]));
            frames(float.Parse(values[1]));
            EngineHost.holdAxis("Horizontal", 0f);
            EngineHost.holdAxis("Vertical", 0f);
        } else if (verb == "touch" || verb == "leave") {
            GameObject player = GameObject.FindGameObjectWithTag("PlayerOverworld");
            // Imitates the player's trigger entering or leaving the target, passing the player's
            // Collider2D, or null when no active player object exists.
            target.SendMessage(verb == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D", player?.GetComponent<Collider2D>());
        } else if (verb == "type") {
            // Replaces the Text of the target; with no third word the text becomes empty.
            target.GetComponent<Text>().text = words.Length == 3 ? words[2] : "";
        } else if (verb == "wait") {
            frames(float.Parse(words[1]));
        } else if (verb == "show") {
            show();
        } else {
            Console.WriteLine("unknown command: " + line);
        }
        // Every command, even an unknown one, advances exactly one more frame.
        EngineHost.runFrame();
    }

    static void frames(float seconds) {
        // Sixty frames per second: 1.5 seconds runs i from 0 to 89, 90 frames, and 0.01 seconds
        // still runs one frame because 0 < 0.6.
        for (int i = 0; i < seconds * 60 && !quit; i++) {
            EngineHost.runFrame();
        }
    }

    static void show() {
        Console.WriteLine("scene: " + scene);
        // Lists only components on active objects, since FindObjectsOfType skips inactive ones.
        foreach (Text text in Object.FindObjectsOfType<Text>()) {
            Console.WriteLine(text.name + ": " + text.text);
        }
        foreach (Image image in Object.FindObjectsOfType<Image>()) {
            Console.WriteLine(image.name + ": " + image.sprite?.name);
        }
        foreach (UnitStats unit in Object.FindObjectsOfType<UnitStats>()) {
            Console.WriteLine(unit.name + ": health " + unit.getCurrentHealth() + "/" + unit.getMaxHealth() + ", mana " + unit.getCurrentMana() + "/" + unit.getMaxMana());
        }
        GameObject player = GameObject.FindGameObjectWithTag("PlayerOverworld");
        if (player != null) {
            Console.WriteLine("player: " + player.transform.position);
        }
    }
}
