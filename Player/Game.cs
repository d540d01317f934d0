// The Player's core: starts the game as the Unity player would, runs typed commands as input and frames, and prints the screen.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Game
    {
        /// <summary>
        /// One simulated frame in seconds, 1/30 ≈ 0.0333; Boot, every command and each step of wait
        /// advance the host by this amount.
        /// </summary>
        const float Frame = 1f / 30f;

        /// <summary>Starts afresh: [--screen WxH] [--offline] [--prefs FILE]; loads scene 0 and runs one frame.</summary>
        public static void Boot(params string[] args)
        {
            // These defaults apply unless --screen supplies a valid WxH.
            int width = 640;
            int height = 1136;
            bool offline = false;
            string prefs = null;
            for (int i = 0; i < args.Length; i++)
            {
                // hasValue protects the flags that take a value, so a trailing --prefs or --screen
                // falls through to the error branch instead of indexing past the end.
                bool hasValue = i + 1 < args.Length;
                if (args[i] == "--offline")
                {
                    offline = true;
                }
                else if (args[i] == "--prefs" && hasValue)
                {
                    prefs = args[++i];
                }
                else if (!(args[i] == "--screen" && hasValue && TrySize(args[++i], out width, out height)))
                {
                    // This is reached for an unknown flag, for a value flag with nothing after it,
                    // or for a size that TrySize rejects. In the last case i has already moved
                    // onto the value, so "--screen 0x5" reports "bad argument 0x5".
                    throw new ArgumentException("bad argument " + args[i] + "; usage: [--screen WxH] [--offline] [--prefs FILE]");
                }
            }
            Host.Reset();
            UnityEngine.Screen.width = width;
            UnityEngine.Screen.height = height;
            // Only --offline makes reachability NotReachable; otherwise the game sees a LAN
            // connection.
            Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            if (prefs != null)
            {
                PlayerPrefs.FilePath = prefs;
            }
            // Main is registered first and ADSScene second, so LoadScene(0) builds Main.
            SceneManager.AddScene("Main", MainScene.Build);
            SceneManager.AddScene("ADSScene", AdsScene.Build);
            SceneManager.LoadScene(0);
            // Boot runs one frame after the load, so the first Screen shows the scene after one
            // update.
            Host.Step(Frame);
        }

        /// <summary>Runs one command and then one frame (wait: frames for that long); returns any message, then the screen.</summary>
        public static string Run(string command)
        {
            // Splitting with a null separator splits on whitespace and drops empty entries. A null
            // command becomes no words, which Execute reports as an unknown command.
            string[] words = (command ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // quit returns an empty string without running a command or a frame.
            if (words.Length > 0 && words[0] == "quit")
            {
                return "";
            }
            string message;
            try
            {
                // Any exception from a command becomes the message. The full trace goes to stderr,
                // and the screen is still printed below the message.
                message = Execute(words);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                message = "error: " + e.GetType().Name + ": " + e.Message;
            }
            string screen = Screen();
            // When the message is null or empty only the screen is returned; otherwise the message
            // and the screen are joined by one newline.
            return string.IsNullOrEmpty(message) ? screen : message + "\n" + screen;
        }

        /// <summary>A line per visible Text ("path: text") and per visible Image with a sprite ("path [sprite]").</summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Host.Roots)
            {
                Print(root, root.name, sb);
            }
            // Each printed line ends with "\n", so only the last one is trimmed.
            return sb.ToString().TrimEnd('\n');
        }

        /// <summary>The object at "root/child/…", inactive ones too; null when there is none.</summary>
        public static GameObject Find(string path)
        {
            // The limit of 2 splits off the root name and leaves the rest for Transform.Find, so
            // "a/b/c" becomes "a" and "b/c".
            string[] parts = (path ?? "").Split('/', 2);
            foreach (GameObject root in Host.Roots)
            {
                // Roots with the same name are tried in order, and the first one that has the full
                // path wins.
                Transform found = root.name != parts[0] ? null : parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        static string Execute(string[] w)
        {
            string name = w.Length > 0 ? w[0] : "";
            // n has one slot per word, but only indices 2 and up are parsed, using the invariant
            // culture. With fewer than three words, numbers stays true.
            float[] n = new float[w.Length];
            bool numbers = true;
            for (int i = 2; i < w.Length; i++)
            {
                numbers &= float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
            }
            string message = null;
            TouchPhase phase;
            KeyCode key;
            // wait runs frames of at most Frame seconds until the time is used up. For wait 0.1
            // that is three steps of 1/30; the 1e-4 margin stops float leftovers from adding a
            // tiny fourth step. A value of 0 or less runs no frame. wait returns early, skipping
            // the extra frame at the end.
            if (name == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                for (float left = seconds; left > 1e-4f; left -= Frame)
                {
                    Host.Step(Math.Min(Frame, left));
                }
                return null;
            }
            else if (name == "click" && w.Length == 2)
            {
                message = Press(w[1], null);
            }
            else if (name == "tap" && w.Length == 4 && numbers)
            {
                message = Press(w[1], new Vector2(n[2], n[3]));
            }
            else if (name == "touch" && (w.Length == 4 || w.Length == 6) && numbers && Enum.TryParse(w[1], true, out phase) && !char.IsDigit(w[1][0]))
            {
                Touch[] touches = new Touch[w.Length / 2 - 1];
                for (int i = 0; i < touches.Length; i++)
                {
                    touches[i] = new Touch { phase = phase, position = new Vector2(n[2 + 2 * i], n[3 + 2 * i]), fingerId = i };
                }
                Input.Feed(touches);
            }
            else if (name == "key" && w.Length == 2 && Enum.TryParse(w[1], true, out key) && !char.IsDigit(w[1][0]))
            {
                // A key press is fed together with an empty touch list.
                Input.Feed(new Touch[0], key);
            }
            else if (name == "click" || name == "tap" || name == "touch" || name == "key" || name == "wait")
            {
                // A known command with the wrong shape gets the usage text and still runs one
                // frame.
                message = "usage: click PATH | tap PATH X Y | touch Began|Moved|Stationary|Ended|Canceled X Y [X2 Y2] | key KEYCODE | wait SECONDS";
            }
            else
            {
                message = "unknown command: " + string.Join(" ", w);
            }
            // Every command except wait is followed by exactly one frame.
            Host.Step(Frame);
            return message;
        }

        /// <summary>click (at == null) or tap: the press goes to the Button, else to the IPointerClickHandler.</summary>
        static string Press(string path, Vector2? at)
        {
            // Press checks, in this order, that the path exists, that the object is active in the
            // hierarchy, and that no CanvasGroup blocks raycasts. Only then does it deliver
            // anything.
            GameObject go = Find(path);
            if (go == null)
            {
                return "no object at " + path;
            }
            if (!go.activeInHierarchy)
            {
                return path + " is not active";
            }
            // A CanvasGroup with blocksRaycasts false on the object or on any ancestor rejects the
            // press.
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts)
                {
                    return path + " can't be pressed: " + t.name + " blocks raycasts";
                }
            }
            // A click uses the object's world position projected through the main camera; a tap
            // uses the given point.
            Vector2 point = at ?? (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);
            Button button = go.GetComponent<Button>();
            IPointerClickHandler handler = go.GetComponent<IPointerClickHandler>();
            // A tap never calls onClick directly. It feeds a Began touch and then goes to the
            // IPointerClickHandler, so an object with only a Button reports "nothing to press".
            if (at != null)
            {
                Input.Feed(new[] { new Touch { phase = TouchPhase.Began, position = point } });
            }
            else if (button != null && button.enabled)
            {
                button.onClick.Invoke();
                return null;
            }
            if (handler == null)
            {
                return "nothing to press at " + path;
            }
            // The event data carries only the position.
            handler.OnPointerClick(new PointerEventData { position = point });
            return null;
        }

        static void Print(GameObject go, string path, StringBuilder sb)
        {
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            // Returning here skips the whole subtree. An inactive object, or a CanvasGroup with
            // alpha 0, hides all its children even if they are active.
            if (!go.activeSelf || (group != null && group.alpha == 0))
            {
                return;
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                // \r is removed and \n is written as a literal backslash-n, so each Text stays on
                // one line.
                sb.Append(path).Append(": ").Append((text.text ?? "").Replace("\r", "").Replace("\n", "\\n")).Append('\n');
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                sb.Append(path).Append(" [").Append(image.sprite.name).Append("]\n");
            }
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject child = t.GetChild(i).gameObject;
                // Child paths are joined with "/" in the same form Find accepts.
                Print(child, path + "/" + child.name, sb);
            }
        }

        static bool TrySize(string text, out int width, out int height)
        {
            // Lowercasing lets "800X600" parse. Zero or negative sizes, or anything other than two
            // parts, fail.
            string[] parts = text.ToLowerInvariant().Split('x');
            width = 0;
            height = 0;
            return parts.Length == 2 && int.TryParse(parts[0], out width) && int.TryParse(parts[1], out height) && width > 0 && height > 0;
        }
    }
}
