/*
 * Carries out one typed line at a time: Run splits off the command word and hands the rest to a
 * handler, which finds active objects by name path, refuses controls under an active Block Panel,
 * calls the handlers a pointer, slider or key would reach, then advances frames through
 * Engine.Frame so Start, Update and coroutines follow. Handlers return a message to print or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The typed commands: each does what the player's pointer or keyboard would, then runs the frames
/// it takes. Returns what to print, or null.
/// </summary>
public static class Commands
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static string Run(string line)
    {
        // Splitting at the first space only keeps multiword names whole: "slide Music Slider 0.5"
        // gives "slide" and "Music Slider 0.5", and a blank line gives an empty word that prints
        // nothing.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "": return null;
                case "click": return Click(rest);
                case "hover": return Point(rest, true);
                case "leave": return Point(rest, false);
                case "slide": return Slide(rest);
                case "drag": return Drag(rest);
                case "key": return Key(rest);
                case "wait": return Wait(rest);
                case "show": return Show(rest);
                default: return "unknown command " + words[0];
            }
        }
        catch (Exception e)
        {
            // A throw from a handler or from game code it calls directly, such as a button's
            // onClick, becomes a printed line like "NullReferenceException: ..." instead of ending
            // the input loop.
            return e.GetType().Name + ": " + e.Message;
        }
    }

    /// <summary>The active object at a path of names, such as "player Baf/center"; the first name is searched everywhere.</summary>
    public static GameObject Find(string path)
    {
        // With duplicate names the first match in tree order wins at each step; "player
        // Baf/center" takes the child named center of the object found as player Baf.
        string[] names = path.Split('/');
        GameObject found = GameObject.Find(names[0]);
        foreach (string name in names.Skip(1))
        {
            found = Engine.ActiveObjects().FirstOrDefault(o => o.transform.parent == found?.transform && o.name == name);
        }
        return found;
    }

    // Later objects draw on top: an active block panel covers every object before it.
    static bool Covered(GameObject target)
    {
        // The panel is looked up among active objects only, so an inactive panel gives -1 and
        // covers nothing; its own children come after it and stay uncovered.
        List<GameObject> objects = Engine.ActiveObjects().ToList();
        int panel = objects.FindIndex(o => o.name == "Block Panel");
        return panel >= 0 && objects.IndexOf(target) < panel;
    }

    static string Click(string name)
    {
        Button button = Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            return "no active button " + name;
        }
        if (Covered(button.gameObject))
        {
            return name + " lies under the block panel";
        }
        button.onClick?.Invoke();
        return Settle();
    }

    static string Point(string name, bool enter)
    {
        GameObject target = Find(name);
        // Leave still requires an enter handler, while the exit handler is optional; unlike click,
        // neither pointer command checks the block panel.
        if (target?.GetComponent<IPointerEnterHandler>() == null)
        {
            return "no active object " + name + " that takes the pointer";
        }
        if (enter)
        {
            target.GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData());
        }
        else
        {
            target.GetComponent<IPointerExitHandler>()?.OnPointerExit(new PointerEventData());
        }
        return Settle();
    }

    static string Slide(string text)
    {
        // The number follows the last space so slider names may hold spaces; "Music Slider 0.5"
        // splits into "Music Slider" and "0.5", and text with no space fails as no slider.
        int space = text.LastIndexOf(' ');
        Slider slider = space < 0 ? null : Find(text.Substring(0, space))?.GetComponent<Slider>();
        if (slider == null)
        {
            return "no active slider " + text;
        }
        if (!float.TryParse(text.Substring(space + 1), NumberStyles.Float, Invariant, out float value))
        {
            return "not a number: " + text.Substring(space + 1);
        }
        if (Covered(slider.gameObject))
        {
            return slider.name + " lies under the block panel";
        }
        slider.value = value;
        slider.onValueChanged?.Invoke(value);
        return Settle();
    }

    /// <summary>Drags card N of the hand and releases it over the target, as the engine would.</summary>
    static string Drag(string text)
    {
        string[] words = text.Split(' ', 2);
        if (!int.TryParse(words[0], out int index))
        {
            return "not a card number: " + words[0];
        }
        Transform hand = Find("hand")?.transform;
        if (hand == null || index < 0 || index >= hand.childCount)
        {
            return "no card " + index + " in the hand";
        }
        GameObject card = hand.GetChild(index).gameObject;
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null)
        {
            return "no active target " + (words.Length > 1 ? words[1] : "");
        }
        if (Covered(card) || Covered(target))
        {
            return "the hand and the board lie under the block panel";
        }
        var data = new PointerEventData { pointerDrag = card, position = new Vector2(target.transform.position.x, target.transform.position.y) };
        card.GetComponent<IBeginDragHandler>()?.OnBeginDrag(data);
        card.GetComponent<IDragHandler>()?.OnDrag(data);
        // The first frame sends OnMouseEnter and OnMouseOver to the target, the second sees the
        // release, which Frame clears at its end, and only then come the drop and the end of the
        // drag; the last frame, with the mouse gone, sends OnMouseExit.
        Engine.MouseOver = target;
        Engine.Frame();
        Engine.ReleaseMouse();
        Engine.Frame();
        target.GetComponent<IDropHandler>()?.OnDrop(data);
        card.GetComponent<IEndDragHandler>()?.OnEndDrag(data);
        Engine.MouseOver = null;
        Engine.Frame();
        return null;
    }

    static string Key(string name)
    {
        if (name == "")
        {
            return "no key named";
        }
        // Frame clears the pressed keys at its end, so the key is down only during the first of
        // Settle's two frames.
        Engine.PressKey(name);
        return Settle();
    }

    /// <summary>Runs the frame of the input and the next, in which what it showed or created starts.</summary>
    static string Settle()
    {
        // What the input itself activated starts in the first frame; what an Update activated in
        // reply starts in the second, as does a scene queued in the first frame and built at its
        // end.
        Engine.Frame();
        Engine.Frame();
        return null;
    }

    static string Wait(string text)
    {
        if (!float.TryParse(text, NumberStyles.Float, Invariant, out float seconds) || seconds < 0)
        {
            return "not a number of seconds: " + text;
        }
        // Frames are rounded from seconds: "wait 1" runs 50 frames and "wait 0.1" runs 5, while
        // "wait 0.01" gives 0.5, rounds half to even and runs none.
        for (int frame = (int)Math.Round(seconds / Engine.FrameTime); frame > 0; frame--)
        {
            Engine.Frame();
        }
        return null;
    }

    /// <summary>The active objects of the scene, or of one subtree, one a line, indented by depth.</summary>
    static string Show(string name)
    {
        // With no name, top stays null and each root counts depth 1, printing unindented; with a
        // name, top prints at depth 0 and objects whose climb never reaches it are skipped, so
        // "show hand" lists the hand and then its cards two spaces in.
        GameObject top = name == "" ? null : Find(name);
        if (name != "" && top == null)
        {
            return "no active object " + name;
        }
        var lines = new List<string>();
        foreach (GameObject gameObject in Engine.ActiveObjects())
        {
            int depth = 0;
            Transform above = gameObject.transform;
            for (; above != null && above.gameObject != top; above = above.parent)
            {
                depth++;
            }
            if (above != null || top == null)
            {
                lines.Add(new string(' ', 2 * (top == null ? depth - 1 : depth)) + Describe(gameObject));
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>What a player would see of the object.</summary>
    static string Describe(GameObject gameObject)
    {
        string line = gameObject.name;
        if (gameObject.tag != "Untagged")
        {
            line += " #" + gameObject.tag;
        }
        if (gameObject.GetComponent<TMP_Text>() is TMP_Text text)
        {
            line += " \"" + text.text + "\"";
        }
        if (gameObject.GetComponent<Animator>()?.state is string state)
        {
            line += " [" + state + "]";
        }
        if (gameObject.GetComponent<AudioSource>() is AudioSource audio)
        {
            line += " (" + (audio.clip?.name ?? "no clip") + (audio.lastOneShot != null ? ", one-shot " + audio.lastOneShot.name : "")
                + (audio.isPlaying ? ", playing" : ", silent") + ", volume " + audio.volume.ToString("0.##", Invariant) + ")";
        }
        if (gameObject.GetComponent<Slider>() is Slider slider)
        {
            line += " value " + slider.value.ToString("0.##", Invariant);
        }
        // The turn angle comes from the rotation's w: a quarter turn has w about 0.7071, giving
        // 2·acos(0.7071) = 90 degrees; Abs treats q and -q alike, Min guards against rounding
        // above 1, and turns under 0.05 degrees are left out.
        float turned = 2f * MathF.Acos(Math.Min(1f, Math.Abs(gameObject.transform.rotation.w))) * 180f / MathF.PI;
        if (turned > 0.05f)
        {
            line += " turned " + turned.ToString("0.#", Invariant) + " degrees";
        }
        return line;
    }
}
