// Stand-in for iTween, an outside tween library that no registry serves: a small working replacement
// written from the scripts' calls. A tween is a component on its target that advances with the frame
// loop; a new move or turn replaces the target's last one of the same kind. Every ease is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, pingPong }
    public enum EaseType { linear }

    string method;
    float from, to, time, delay, elapsed;
    bool back;
    LoopType loop;
    string onupdate, oncomplete;
    Action<float> apply;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    // Sends onupdate the value going from "from" to "to".
    public static void ValueTo(GameObject target, Hashtable args) =>
        Begin(target, "value", args, Number(args, "from", 0), Number(args, "to", 0), null);

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        // Only y is read and moved here; iTween's MoveTo also takes x and z from the hash.
        Begin(target, "move", args, t.localPosition.y, Number(args, "y", t.localPosition.y), v => t.localPosition.y = v);
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        var t = target.transform;
        // Only x moves here, unlike iTween's MoveBy, which also takes y and z.
        Begin(target, "move", args, t.localPosition.x, t.localPosition.x + Number(args, "x", 0), v => t.localPosition.x = v);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        Begin(target, "rotate", args, t.localEulerAngles.z, Number(args, "z", t.localEulerAngles.z), v => t.localEulerAngles.z = v);
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static void Begin(GameObject target, string method, Hashtable args, float from, float to, Action<float> apply)
    {
        if (apply != null)
            foreach (var old in target.GetComponents<iTween>())
                if (old.method == method) Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.from = from;
        tween.to = to;
        tween.apply = apply;
        tween.delay = Number(args, "delay", 0);
        tween.time = args.ContainsKey("speed") ? Math.Abs(to - from) / Number(args, "speed", 1) : Number(args, "time", 1);
        tween.loop = args["looptype"] is LoopType loop ? loop : LoopType.none;
        tween.onupdate = args["onupdate"] as string;
        tween.oncomplete = args["oncomplete"] as string;
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        // The value follows the fraction done in a straight line, so every easetype is linear,
        // while iTween itself eases with easeOutExpo by default.
        float value = back ? to + (from - to) * done : from + (to - from) * done;
        apply?.Invoke(value);
        if (onupdate != null) gameObject.SendMessage(onupdate, value);
        if (done < 1) return;
        if (loop == LoopType.pingPong)
        {
            back = !back;
            elapsed = delay;
            return;
        }
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
