/*
 * Runs the game headless from the console. The constructor builds one root object that carries the
 * audio source and the four behaviour components, gives them their buttons and new text and
 * animation objects, then sends Start. Run then sends Update in fixed frames, and Click forwards a
 * button's name to the root as a message. Main turns console lines into these calls and prints the
 * state after each one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    public GameObject root = new(typeof(AudioSource), typeof(Escape), typeof(MuteUnmute), typeof(SubsButton), typeof(RandomGrowing));
    public Dictionary<string, GameObject> buttons = new();
    public SubsButton pew;
    public RandomGrowing tseries;

    public Game()
    {
        // Each key is also the message name that Click sends to the root. A name that no component
        // defines is sent but does nothing.
        foreach (var method in "UpdateText ShowAds Mute UnMute Quit".Split())
            buttons[method] = new GameObject(typeof(Button), typeof(Image));
        // Quit and UnMute start hidden, so Click ignores them until a component shows them again.
        buttons["Quit"].SetActive(false);
        buttons["UnMute"].SetActive(false);
        // The ShowAds label is the button's first child, which the tests read with GetChild(0).
        new GameObject(typeof(Text)).transform.SetParent(buttons["ShowAds"].transform);
        root.GetComponent<Escape>().panel = buttons["Quit"];
        var music = root.GetComponent<MuteUnmute>();
        music.mute_button = buttons["Mute"];
        music.unmute_button = buttons["UnMute"];
        pew = root.GetComponent<SubsButton>();
        pew.text_count = new GameObject(typeof(Text)).GetComponent<Text>();
        pew.moving_numbers = new GameObject(typeof(Text), typeof(Animation));
        pew.step_button = buttons["ShowAds"];
        tseries = root.GetComponent<RandomGrowing>();
        tseries.text_count = new GameObject(typeof(Text)).GetComponent<Text>();
        tseries.moving_numbers = new GameObject(typeof(Text), typeof(Animation));
        root.SendMessage("Start");
    }

    public void Run(double seconds, KeyCode key = KeyCode.None)
    {
        // Each frame is 0.1 s, so the frame count is seconds times ten, rounded: 61 gives 610
        // Update calls, and 0.04 gives none.
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
        {
            Time.deltaTime = 0.1f;
            // The key counts as released only on the first frame, so one Run reports a single
            // key-up.
            Input.keyUp = frame == 0 ? key : KeyCode.None;
            root.SendMessage("Update");
        }
    }

    public void Click(string method)
    {
        // A hidden or disabled button sends nothing.
        if (buttons[method].activeInHierarchy && buttons[method].GetComponent<Button>().enabled)
            root.SendMessage(method);
    }

    static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        var game = new Game();
        // An empty first line matches no branch, so the first pass only prints the starting state.
        string line = "";
        do
        {
            if (line == "Escape")
                game.Run(0.1, KeyCode.Escape);
            else if (game.buttons.ContainsKey(line))
                game.Click(line);
            else if (double.TryParse(line, out var seconds))
                game.Run(seconds);
            Console.WriteLine($"PewDiePie {game.pew.text_count.text}, T-Series {game.tseries.text_count.text}, step {SubsButton.step}"
                + (game.root.GetComponent<AudioSource>().mute ? ", muted" : ""));
        } while (!quit && (line = Console.ReadLine()?.Trim()) != null);
    }
}
