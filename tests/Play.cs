/*
 * Test helpers: play starts a game from saved values held in memory and runs commands; the
 * extension methods run more, capture printed text, or read the room, message, sounds and sprites
 * back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays typed commands through the example's scenes, from a saved game such as "roomKey=1 MOVE=1".
static class Play
{
    public static Example play(string saved, params string[] commands)
    {
        // Resets to memory only, so no test writes a file or sees another's values; each pair,
        // KEY=INT, is set before buildGame so GameMgr.Start reads it.
        PlayerPrefs.Open(null);
        foreach (var pair in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        var example = new Example();
        example.buildGame();
        return example.then(commands);
    }

    public static Example then(this Example example, params string[] commands)
    {
        foreach (var command in commands) example.run(command);
        return example;
    }

    // What the commands print.
    public static string printed(this Example example, params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Console.Out is restored even when a command throws.
        Console.SetOut(output);
        try { example.then(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// times(3, "push 0") gives three push 0 commands to pass to then.
    /// </summary>
    public static string[] times(int count, string command) => Array.ConvertAll(new string[count], _ => command);

    public static T room<T>(this Example example) => example.mgr.nowRoom.GetComponent<T>();

    public static string message(this Example example) =>
        example.mgr.messageText.gameObject.activeSelf ? example.mgr.messageText.text : null;

    /// <summary>
    /// Same index as playSE, since the sources keep their add order.
    /// </summary>
    public static bool sound(this Example example, int index) => example.mgr.GetComponents<AudioSource>()[index].isPlaying;

    public static bool shown(Component c) => c.gameObject.activeSelf;

    public static bool shown(GameObject obj) => obj.activeSelf;

    public static string art(UnityEngine.UI.Image image) => image.sprite?.name;
}
