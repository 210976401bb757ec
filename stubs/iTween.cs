// Stand-in for the iTween tweening plug-in: Hash and ScaleTo, the members that the scripts call. Like
// the plug-in, a tween is a script on its target that the frame loop updates.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    Vector3 from;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Moves the target's localScale to "scale" linearly over "time" seconds, in unscaled time when
    /// "ignoretimescale" is true, then sends "oncomplete" to "oncompletetarget" (the target when absent).
    /// A new ScaleTo on an object replaces the one still running there.
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.args = args;
        tween.from = target.transform.localScale;
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += true.Equals(args["ignoretimescale"]) ? Engine.step : Time.deltaTime;
        float done = Math.Min(1f, elapsed / Convert.ToSingle(args["time"]));
        transform.localScale = from + ((Vector3)args["scale"] - from) * done;
        if (done < 1f)
            return;
        enabled = false;
        if (args["oncomplete"] is string method)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
    }
}
