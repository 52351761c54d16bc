/*
 * Runs the game without graphics from the console. Main makes Build the scene builder, loads the
 * Menu scene, then passes each input line to Play. Play either calls a button method on the
 * current controller or presses a key, runs one simulated second, and returns a text snapshot of
 * the screen. Build fills the static fields buttons and hud that Play reads, so a scene must be
 * loaded before Play is called.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The current scene's controller, whose public methods stand for buttons: the MenuManagement
    /// in the Menu scene and the UIManager in every other scene.
    /// </summary>
    static MonoBehaviour buttons;
    /// <summary>
    /// Set only by the game scene, in the order Score, Timer, VoterCounter, CriminalCounter,
    /// LiveCounter, which is the order the screen text uses.
    /// </summary>
    static Text[] hud;

    public static void Main(string[] args)
    {
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("Menu");
        string line;
        // hasQuit is checked before each read, so for the input "QuitGame\nStartGame" the program
        // prints one screen and never reads StartGame.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line));
        }
    }

    public static string Play(string line)
    {
        // DeclaredOnly keeps inherited members such as CancelInvoke from being called as buttons.
        var button = buttons.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (button != null)
        {
            button.Invoke(buttons, null);
        }
        else if (line != "")
        {
            // The stub clears pressed keys after every frame, so a key is seen only during the
            // first of the 60 frames; an empty line just lets time pass.
            Input.Press(line);
        }
        // 60 frames of 1/60 s move Time.time on by about one second per input line.
        for (int frame = 0; frame < 60; frame++)
        {
            SceneManager.Frame(1f / 60);
        }
        if (buttons is MenuManagement menu)
        {
            return string.Join(" ", new[] { menu.main, menu.manual, menu.level }.Where(p => p.activeSelf).Select(p => p.name));
        }
        // Outside the menu, buttons is taken to be a UIManager; figures are listed only while
        // active, so the deactivated prefabs never appear.
        return string.Join(" | ", hud.Select(t => t.text)) + (((UIManager)buttons).gameover.activeSelf ? " | GAME OVER" : "")
            + string.Concat(SceneManager.objects.Where(o => o.activeSelf && o.GetComponent<VoterBehaviour>() != null).Select(o => $" | {o.tag} {o.transform.position.x:0.0} {o.transform.position.z:0.0}"));
    }

    public static void Build(string sceneName)
    {
        if (sceneName == "Menu")
        {
            var menu = new GameObject("Menu").AddComponent<MenuManagement>();
            (menu.main, menu.manual, menu.level) = (new GameObject("Main"), new GameObject("Manual"), new GameObject("Level"));
            buttons = menu;
            return;
        }
        // Each tag equals its name so that tag lookups can find these objects.
        hud = new[] { "Score", "Timer", "VoterCounter", "CriminalCounter", "LiveCounter" }.Select(tag => new GameObject(tag) { tag = tag }.AddComponent<Text>()).ToArray();
        (hud[0].text, hud[1].text, hud[2].text, hud[3].text, hud[4].text) = ("Score : 0", "100", "00", "00", "5");
        var ui = new GameObject("UI").AddComponent<UIManager>();
        ui.gameover = new GameObject("GameOver");
        buttons = ui;
        var queue = new GameObject("Queue").AddComponent<QueueBehaviour>();
        queue.leftSpawnPoint = new Transform { position = new Vector3(-2, 0, 0) };
        queue.rightSpawnPoint = new Transform { position = new Vector3(2, 0, 0) };
        queue.leftBooth = Place<VotingBooth>("LeftBooth", -2, 10, 2, 1).transform;
        queue.rightBooth = Place<VotingBooth>("RightBooth", 2, 10, 2, 1).transform;
        // The prefabs sit at z -100, far from every box, and are deactivated; copies made from
        // them start active.
        queue.voterArray = new[] { "Voter", "Criminal", "Saboteur" }.Select(tag => Place<VoterBehaviour>(tag, 0, -100, 1, 1).gameObject).ToArray();
        foreach (var prefab in queue.voterArray)
        {
            // The Rigidbody lets the stub's trigger check treat the figure as a moving body, and
            // the Animator lets Frame move it.
            prefab.AddComponent<Rigidbody>();
            prefab.AddComponent<Animator>();
            prefab.SetActive(false);
        }
        var player = Place<PlayerManager>("Player", 0, 5, 6, 3);
        player.LeftExit = Place<DestroyVoters>("LeftExit", -4, 5, 2, 20).transform;
        player.RightExit = Place<DestroyVoters>("RightExit", 4, 5, 2, 20).transform;
    }

    /// <summary>
    /// Creates a tagged object with a box centred on (x, 0, z); for example, LeftBooth covers x -3
    /// to -1 and z 9.5 to 10.5.
    /// </summary>
    static T Place<T>(string name, float x, float z, float width, float depth) where T : Component, new()
    {
        var place = new GameObject(name) { tag = name, transform = { position = new Vector3(x, 0, z) } };
        place.AddComponent<Collider>().size = new Vector3(width, 2, depth);
        return place.AddComponent<T>();
    }
}
