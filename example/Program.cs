// The example: it plays the engine's part for the scripts in src/. It registers the scenes in build
// order, loads Splash, and runs typed commands until input ends or the app exits (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Boot()
    {
        Engine.Start(("Splash", Scenes.SplashScene), ("Home", Scenes.HomeScene), ("LevelSelection", Scenes.LevelSelectionScene), ("Missions", Scenes.MissionsScene));
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        if (w.Length == 0)
            return;
        if (w[0] == "wait" && w.Length == 2)
            Engine.Run(Number(w[1]));
        else if (w[0] == "click" && w.Length == 2)
            Press(w[1], 0);
        else if (w[0] == "hold" && w.Length == 3)
            Press(w[1], Number(w[2]));
        else if (w[0] == "drag" && w.Length == 5)
        {
            EventSystem.current.currentSelectedGameObject = null;
            Input.mouseHeld = true;
            Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]));
            Engine.Frame();
            Input.mousePosition = new Vector3(Number(w[3]), Number(w[4]));
            Engine.Frame();
            Console.WriteLine("swipe " + SwipeManager.swipeDirection);
            Input.mouseHeld = false;
            Engine.Frame();
        }
        else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], true, out key))
        {
            Input.keyDown = key;
            Engine.Frame();
        }
        else if ((w[0] == "touch" || w[0] == "leave") && w.Length == 3)
            Touch(GameObject.Find(w[1]), GameObject.Find(w[2]), w[0] == "leave");
        else if (w[0] == "pause" || w[0] == "resume")
        {
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.activeInHierarchy)
                    g.SendMessage("OnApplicationPause", w[0] == "pause");
        }
        else if (w[0] == "show")
        {
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.transform.parent == null && !Engine.Kept(g))
                    Show(g.transform, "");
        }
        else
            Console.WriteLine("commands: wait S | click NAME | hold NAME S | drag X1 Y1 X2 Y2 | key escape | touch A B | leave A B | pause | resume | show");
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Taps an active object: it becomes the selected one, then its button's method runs; held for
    /// the given seconds, it runs no method.
    /// </summary>
    static void Press(string name, float seconds)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        EventSystem.current.currentSelectedGameObject = target;
        if (seconds == 0)
        {
            target.GetComponent<Button>()?.onClick?.Invoke();
            Engine.Frame();
            return;
        }
        Input.mouseHeld = true;
        Engine.Run(seconds);
        Input.mouseHeld = false;
        Engine.Frame();
    }

    /// <summary>
    /// Physics contact between two objects with colliders, or its end: each gets the other's collider.
    /// </summary>
    static void Touch(GameObject a, GameObject b, bool leave)
    {
        Collider colliderA = a?.GetComponent<Collider>(), colliderB = b?.GetComponent<Collider>();
        if (colliderA == null || colliderB == null)
        {
            Console.WriteLine("no contact");
            return;
        }
        foreach (var (self, other) in new[] { (a, colliderB), (b, colliderA) })
        {
            if (leave)
            {
                self.SendMessage("OnTriggerExit", other);
                continue;
            }
            self.SendMessage("OnTriggerEnter", other);
            self.SendMessage("OnTriggerStay", other);
            self.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }
        Engine.Frame();
    }

    static void Show(Transform t, string indent)
    {
        GameObject g = t.gameObject;
        if (!g.activeSelf)
            return;
        string line = indent + g.name;
        Text text = g.GetComponent<Text>();
        Image image = g.GetComponent<Image>();
        if (text != null)
            line += " text=\"" + text.text?.Replace("\n", "\\n") + "\"";
        if (image != null && image.sprite != null)
            line += " sprite=" + image.sprite.name;
        if (image != null && image.fillAmount != 1f)
            line += " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        if (t.localScale.ToString() != Vector3.one.ToString())
            line += " scale=" + t.localScale;
        if (t.localEulerAngles.ToString() != Vector3.zero.ToString())
            line += " rotation=" + t.localEulerAngles;
        Console.WriteLine(line);
        foreach (Transform child in t.children)
            Show(child, indent + "  ");
    }
}
