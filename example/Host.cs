// The host's part that Unity would do: load scenes, step 0.02 s frames, feed the mouse and keys from
// typed commands, press the scenes' buttons and print what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The scenes' buttons: the object that must be active, and the handler it calls.</summary>
    public static Dictionary<string, (GameObject button, Action handler)> buttons = new Dictionary<string, (GameObject, Action)>();

    public static void Start(int scene)
    {
        // Makes Show print floats with a dot, whatever the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Player.Reset();
        // The builders are registered by build index before the first load, so LoadScene can find
        // index 0, 1 or 2.
        SceneManager.builders[0] = Scenes.Menu;
        SceneManager.builders[1] = Scenes.Desk;
        SceneManager.builders[2] = Scenes.Wheel;
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
        Player.EndOfFrame();
        Player.Frame();
    }

    /// <summary>Plays one command; false when the program should end.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces are dropped, so a blank line gives no words and falls into the empty
        // case, which does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "":
                    break;
                case "click":
                    // A click presses and releases at the same point, with one frame for each.
                    Click(F(w[1]), F(w[2]), F(w[1]), F(w[2]));
                    break;
                case "drag":
                    // A drag presses at the first point, runs a frame, then releases at the second
                    // point, so the pointer jumps straight from one point to the other.
                    Click(F(w[1]), F(w[2]), F(w[3]), F(w[4]));
                    break;
                case "button":
                    (GameObject button, Action handler) = buttons[w[1]];
                    // Every button command first clicks at 790, 10, so the scene sees that press
                    // and release whether or not the handler runs.
                    Click(790f, 10f, 790f, 10f);
                    // An inactive button does nothing, for example back while the credits canvas
                    // is hidden. After a handler runs, one end-of-frame step and one frame follow
                    // so its effects appear.
                    if (button.activeInHierarchy)
                    {
                        handler();
                        Player.EndOfFrame();
                        Player.Frame();
                    }
                    break;
                case "key":
                    // The key name must match a KeyCode exactly. The key is held for the given
                    // seconds, at least one frame, and then released.
                    KeyCode key = Enum.Parse<KeyCode>(w[1]);
                    Input.SetKey(key, true);
                    Wait(w.Length > 2 ? F(w[2]) : 0f);
                    Input.SetKey(key, false);
                    break;
                case "wait":
                    Wait(F(w[1]));
                    break;
                case "show":
                    Console.Write(Show());
                    break;
                case "quit":
                    return false;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception)
        {
            // Any failure, such as a missing word, a bad number, an unknown button or key, or an
            // unknown command, prints this line and the program keeps running.
            Console.WriteLine("cannot read: " + line);
        }
        // Ends the input loop once Application.Quit has been requested, even after a command that
        // succeeded.
        return !Application.quitRequested;
    }

    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Click(float x1, float y1, float x2, float y2)
    {
        Input.SetMouse(x1, y1, true);
        Player.Frame();
        Input.SetMouse(x2, y2, false);
        Player.Frame();
    }

    /// <summary>At least one frame.</summary>
    static void Wait(float seconds)
    {
        // Rounds to whole frames with a floor of one: with 0.02 s frames, wait 1 runs 50 frames
        // and wait 0.005 still runs 1.
        int frames = Math.Max(1, (int)Math.Round(seconds / Player.frameTime));
        for (int i = 0; i < frames; i++) Player.Frame();
    }

    public static string Show()
    {
        StringBuilder s = new StringBuilder("scene " + SceneManager.GetActiveScene().buildIndex + "\n");
        // Only active objects are listed, in the order Player.Objects gives them.
        foreach (GameObject go in Player.Objects().Where(o => o.activeInHierarchy))
        {
            s.Append(go.name + " " + go.transform.position);
            // An absolute w below 0.99999 means a turn of more than about half a degree; smaller
            // turns print no rotation.
            if (Math.Abs(go.transform.rotation.w) < 0.99999f) s.Append(" rot " + go.transform.eulerAngles);
            foreach (Component c in go.components)
            {
                // The type checks are independent, so a component that matches several of them
                // prints each matching part.
                if (c is Text text) s.AppendFormat(" | text \"{0}\"", text.text.Replace("\n", " / "));
                if (c is Graphic graphic) s.AppendFormat(" alpha {0:0.##}", graphic.color.a);
                if (c is Scrollbar bar) s.AppendFormat(" | bar {0:0.##}", bar.size);
                if (c is AudioSource audio) s.AppendFormat(" | audio {0} volume {1:0.##} {2}", audio.clip?.name, audio.volume, audio.isPlaying ? "playing" : "stopped");
                if (c is Light light) s.AppendFormat(" | light {0:0.##}", light.intensity);
                if (c is ParticleSystem particles) s.Append(particles.isPlaying ? " | particles playing" : " | particles");
                if (c is BoxCollider box) s.Append(box.enabled ? " | collider on" : " | collider off");
                if (c is Renderer renderer)
                {
                    // Reads current rather than materials, so listing a renderer never creates its
                    // per-renderer copies.
                    foreach (Material m in renderer.current)
                    {
                        s.Append(" | " + m.name);
                        // Float properties print by name through Shader.ids, in the order the ids
                        // were first made.
                        foreach (KeyValuePair<string, int> id in Shader.ids.Where(i => m.floats.ContainsKey(i.Value))) s.AppendFormat(" {0}={1:0.##}", id.Key, m.floats[id.Value]);
                        foreach (KeyValuePair<string, Texture> t in m.textures) s.AppendFormat(" {0}={1}", t.Key, t.Value?.name);
                    }
                }
            }
            s.Append("\n");
        }
        // Every listing ends with the shared profile's focal length, whichever scene is active.
        return s.Append("depth of field focal length " + Scenes.profile.depthOfField.settings.focalLength + "\n").ToString();
    }
}
