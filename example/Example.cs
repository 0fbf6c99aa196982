// The example that does the engine's part: it builds the game scene and the ending scene in code, as
// the saved scenes would hold them, and plays the player's clicks typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Example
{
    /// <summary>
    /// Each name needs a class named with Mgr added, in GameMgr's assembly; this order becomes
    /// GameMgr.rooms, so Can2 is shown first.
    /// </summary>
    static readonly string[] roomNames = {
        "Can2", "Can21", "Can22", "Can23", "Can3", "Can31", "Can311", "Can32", "Can33",
        "Can4", "Can41", "Can411", "Can4111", "Can41111", "Can4112", "Can41121", "Can412", "Can4121",
        "Can41211", "Can4122", "Can41221", "Can41222", "Can42", "Can421", "Can4211", "Can42111",
        "Can4212", "Can42121", "Can422", "Can4221", "Can42211", "Can4222", "Can42221", "Can423" };
    /// <summary>
    /// Only one of mgr and ending is set at a time; run and screen branch on which.
    /// </summary>
    public GameMgr mgr;
    public EndingMgr ending;
    public readonly Dictionary<string, GameObject> rooms = new Dictionary<string, GameObject>();

    // dotnet run --project example -- [saved-progress file]
    public static void Main(string[] args)
    {
        // So the screen's numbers print with a dot whatever the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // With no file, saved values live in memory only.
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        var example = new Example();
        example.buildGame();
        Console.Write(example.screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            example.run(line);
            Console.Write(example.screen());
        }
    }

    // The rooms come first, so that their Start runs before GameMgr's.
    public void buildGame()
    {
        // Drops the earlier scene's behaviours and pending Invokes; Time.time keeps counting.
        Engine.Clear();
        ending = null;
        rooms.Clear();
        foreach (var name in roomNames)
        {
            rooms[name] = new GameObject(name);
            // Can2 gets Can2Mgr; AddComponent registers it with the frame loop.
            rooms[name].AddComponent(typeof(GameMgr).Assembly.GetType(name + "Mgr"));
        }
        var obj = new GameObject("GameMgr");
        mgr = obj.AddComponent<GameMgr>();
        // Kept in add order, so playSE(5) prints sound: SE 5.
        for (int i = 0; i < 22; i++) obj.AddComponent<AudioSource>().clip = new AudioClip { name = "SE " + i };
        mgr.messageText = new GameObject("messageText").AddComponent<Text>();
        mgr.hintBtns = Enumerable.Range(0, 19).Select(i => new GameObject("hintBtns[" + i + "]").AddComponent<Button>()).ToArray();
        mgr.rooms = roomNames.Select(name => rooms[name]).ToArray();
        // After mgr is set, since fill gives each GameMgr field the current mgr; arrays get 12
        // slots.
        foreach (var room in rooms.Values) fill(room.GetComponent<MonoBehaviour>(), 12);
        // In this first frame GameMgr's Start hides every room and shows rooms[0].
        Engine.Step();
    }

    /// <summary>
    /// mgr is cleared before fill so a GameMgr field here gets null; source 0 is the click, source
    /// 1 the music.
    /// </summary>
    public void buildEnding()
    {
        Engine.Clear();
        mgr = null;
        rooms.Clear();
        var obj = new GameObject("EndingMgr");
        ending = obj.AddComponent<EndingMgr>();
        obj.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        obj.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        fill(ending, 5);
        Engine.Step();
    }

    // Fills each public field as the saved scene would: objects named after the field, arrays of
    // count, blank sprites.
    void fill(MonoBehaviour script, int count)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            if (type == typeof(GameMgr))
            {
                field.SetValue(script, mgr);
            }
            else if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), count);
                // Each slot is its own object, named like buttons[3], so slots can be shown or
                // moved apart.
                for (int i = 0; i < count; i++) array.SetValue(make(type.GetElementType(), field.Name + "[" + i + "]"), i);
                field.SetValue(script, array);
            }
            else if (make(type, field.Name) is object value)
            {
                field.SetValue(script, value);
            }
        }
    }

    /// <summary>
    /// A blank sprite, a bare object, or the component on a new object; null for any other type.
    /// </summary>
    static object make(Type type, string name)
    {
        if (type == typeof(Sprite)) return new Sprite { name = name };
        if (type == typeof(GameObject)) return new GameObject(name);
        if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
        return null;
    }

    // One typed command; each also runs one frame.
    public void run(string line)
    {
        // First word and the rest; an empty line has no words and ends in the unknown branch.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1].Trim() : "";
        // wait 1 runs ceil(30 - 0.001) = 30 frames of 1/30 s; wait 0 still runs one.
        if (command == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Advance(seconds);
        }
        else if (command == "push" && int.TryParse(arg, out int index))
        {
            // In the ending scene to EndingMgr.pushBtn, otherwise to the current room's pushEvent.
            if (ending != null) ending.pushBtn(index);
            else mgr.nowRoom.SendMessage("pushEvent", index);
            Engine.Step();
        }
        else if (mgr != null && command == "go" && rooms.ContainsKey(arg))
        {
            // moveRoom refuses while rootFlg is false, so this leaves the room unchanged
            // mid-animation.
            mgr.moveRoom(rooms[arg]);
            Engine.Step();
        }
        else if (mgr != null && command == "select" && mgr.itemDic.ContainsKey(arg))
        {
            mgr.selectItem(arg);
            Engine.Step();
        }
        else if (mgr != null && command == "hint" && arg == "")
        {
            mgr.pushHint();
            Engine.Step();
        }
        else if (mgr != null && (command == "down" || command == "up") && field(arg) is GameObject obj)
        {
            mgr.nowRoom.SendMessage(command == "down" ? "buttonDown" : "buttonUp", obj);
            Engine.Step();
        }
        else
        {
            Console.WriteLine("unknown here: " + line.Trim());
        }
        // Only EndingScene is built, after the command that asked for it; any other scene is just
        // printed, and clearing the request stops it firing again.
        if (SceneManager.requested == "EndingScene") buildEnding();
        else if (SceneManager.requested != null) Console.WriteLine("no script here builds " + SceneManager.requested);
        SceneManager.requested = null;
    }

    GameObject field(string name)
    {
        // GetField finds public fields only; a missing name gives null, which objectOf passes on.
        var script = mgr.nowRoom.GetComponent<MonoBehaviour>();
        return objectOf(script.GetType().GetField(name)?.GetValue(script));
    }

    // The object a field's value stands for: the object itself, or a component's.
    static GameObject objectOf(object value) => (value as Component)?.gameObject ?? value as GameObject;

    /// <summary>
    /// Two layouts: the ending's fade, title height and buttons, or the room's shown fields,
    /// message, hints and items.
    /// </summary>
    public string screen()
    {
        var text = new StringBuilder();
        if (ending != null)
        {
            text.AppendLine($"--- EndingScene, {Time.time:0.0} s");
            text.AppendLine("lines' alpha: " + string.Join(" ", ending.endText.Select(t => t.color.a.ToString("0.00"))));
            text.AppendLine("title at y " + ending.congraturations.transform.localPosition.y.ToString("0.#"));
            text.AppendLine("buttons: " + (ending.endBtn.activeSelf ? "shown" : "hidden"));
            return text.ToString();
        }
        var script = mgr.nowRoom.GetComponent<MonoBehaviour>();
        text.AppendLine($"--- {mgr.nowRoom.name}, {Time.time:0.0} s");
        var shown = new List<string>();
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var value = f.GetValue(script);
            // A single value becomes a one-item array so both kinds share the loop.
            var objects = (value as Array)?.Cast<object>().ToArray() ?? new[] { value };
            // Array items shown alike and side by side are told as one: buttons[0-11].
            for (int i = 0, j; i < objects.Length; i = j)
            {
                string look = describe(objects[i]);
                // Extends the run while items look alike: twelve shown, unmoved, spriteless
                // buttons print once as buttons[0-11].
                for (j = i + 1; j < objects.Length && look != null && describe(objects[j]) == look; j++) { }
                // Hidden items print nothing, and the manager field is not room art.
                if (look == null || objects[i] is GameMgr) continue;
                string name = value is Array ? f.Name + "[" + (j - 1 > i ? i + "-" + (j - 1) : i) + "]" : f.Name;
                shown.Add(name + look);
            }
        }
        text.AppendLine("shown: " + string.Join(", ", shown));
        if (mgr.messageText.gameObject.activeSelf) text.AppendLine("message: " + mgr.messageText.text);
        // Indexes of the hint buttons now shown, such as 12 13.
        var hints = Enumerable.Range(0, mgr.hintBtns.Length).Where(i => mgr.hintBtns[i].gameObject.activeSelf);
        text.AppendLine("hint " + (mgr.hintMode == 1 ? "on" : "off") + ", buttons: " + string.Join(" ", hints));
        var held = mgr.itemDic.Keys.Where(item => mgr.itemDic[item] == 1).ToList();
        text.AppendLine("held: " + string.Join(" ", held) + "; selected: " + string.Join(" ", held.Where(mgr.isSelected)));
        return text.ToString();
    }

    // How a shown object looks: its sprite, and its place or angle when moved or turned; null when hidden.
    static string describe(object o)
    {
        // Null or hidden gives null, and the caller leaves it off.
        var obj = objectOf(o);
        if (obj == null || !obj.activeSelf) return null;
        var text = "";
        if (obj.GetComponent<Image>()?.sprite is Sprite sprite) text += "=" + sprite.name;
        var t = obj.transform;
        // Only a nonzero place or angle is added, to one decimal, as at (120,-40.5).
        if (t.localPosition.x != 0 || t.localPosition.y != 0) text += $" at ({t.localPosition.x:0.#},{t.localPosition.y:0.#})";
        if (t.localEulerAngles.z != 0) text += $" turned {t.localEulerAngles.z:0.#}";
        return text;
    }
}
