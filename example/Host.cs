// The host's commands: each typed line is echoed as `> line`, then acted on (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
    public static class Host
    {
        /// <summary>A fresh program: registers the scenes and loads "Splash".</summary>
        public static void Start()
        {
            // The two scenes are registered before LoadScene names one of them, and all three
            // calls follow Reset.
            Engine.Reset();
            Engine.RegisterScene("Splash", 0, Scenes.BuildSplash);
            Engine.RegisterScene("JumpingKid", 1, Scenes.BuildJumpingKid);
            Engine.LoadScene("Splash");
        }

        /// <summary>Runs one command; false once the program is to end.</summary>
        public static bool Execute(string line)
        {
            // The echo comes before any parsing, so a blank line, or one that later throws, still
            // shows in the output.
            Engine.Print("> " + line);
            // RemoveEmptyEntries collapses runs of spaces: "tap  10   20" gives the three words
            // tap, 10 and 20.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank or all-space line steps no frame and keeps the program running without
            // checking QuitRequested.
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "frames":
                    // words[1] is read unchecked, so "frames" with no count throws
                    // IndexOutOfRangeException out of Execute.
                    Engine.Step(int.Parse(words[1]));
                    break;
                case "wait":
                    // The invariant culture makes "0.5" parse with a dot whatever the machine's
                    // locale.
                    Engine.StepSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "tap":
                    // Both coordinates are needed: "tap 100" has only two words, so it ignores the
                    // 100 and taps the centre. On an 800 by 600 screen that is 400, 300.
                    Engine.PressMouse(words.Length > 2 ? float.Parse(words[1], CultureInfo.InvariantCulture) : Screen.width / 2f,
                        words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : Screen.height / 2f);
                    Engine.Step(1);
                    break;
                case "key":
                    // ignoreCase lets "key space" parse as KeyCode.Space; an unknown name throws
                    // ArgumentException.
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    Engine.Step(1);
                    break;
                case "click":
                    // Only words 1 and 2 are read, so extra words are ignored and fewer than three
                    // words throw.
                    Click(words[1], words[2]);
                    break;
                case "drag":
                    Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "alert":
                    // The button text is rejoined with single spaces, so "alert Not   now" answers
                    // the button "Not now".
                    var button = string.Join(" ", words.Skip(1));
                    Engine.Later(() => { if (!EtceteraAndroid.AnswerAlert(button)) Engine.Print("no open alert has that button"); });
                    Engine.Step(1);
                    break;
                case "network":
                    // Any word other than "off", including a typo, sets the network reachable.
                    Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                case "show":
                    Show();
                    break;
                case "prefs":
                    foreach (var p in PlayerPrefs.All())
                        Engine.Print(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
                    break;
                case "quit":
                    return false;
                default:
                    Engine.Print("unknown command: " + words[0]);
                    break;
            }
            // A quit requested during the frames just stepped also ends the program.
            return !Engine.QuitRequested;
        }

        /// <summary>What an NGUI button does: in the next frame, once the Starts have run, it sends its message to the active object.</summary>
        static void Click(string objectName, string method)
        {
            Engine.Later(() =>
            {
                // The lookup runs inside the deferred action, so it sees the scene as it is when
                // the action runs, not when the line was typed.
                var target = Active(objectName);
                // If the object is missing, Active prints a message and no message is sent, but
                // the frame is still stepped. RequireReceiver makes Unity log an error when no
                // component has the method.
                if (target != null) target.SendMessage(method, SendMessageOptions.RequireReceiver);
            });
            Engine.Step(1);
        }

        /// <summary>What an NGUI drag does on a scroll panel: moves it along x; as the finger lifts, its SpringPanel is enabled.</summary>
        static void Drag(string objectName, float dx)
        {
            // Unlike Click, the drag is not deferred, and only the x position changes.
            var panel = Active(objectName);
            if (panel != null)
            {
                panel.transform.localPosition += new Vector3(dx, 0, 0);
                // The object must carry a SpringPanel, as the one OurGang builds does; otherwise
                // GetComponent returns null and this line throws.
                panel.GetComponent<SpringPanel>().enabled = true;
            }
            Engine.Step(1);
        }

        static GameObject Active(string objectName)
        {
            // GameObject.Find sees only active objects; when several share a name it returns just
            // one of them.
            var go = GameObject.Find(objectName);
            if (go == null) Engine.Print("no active object " + objectName);
            return go;
        }

        static void Show()
        {
            foreach (var go in Engine.ActiveObjects())
            {
                var label = go.GetComponent<UILabel>();
                // Only enabled labels print. Newlines are escaped, so "Power\nups" stays on one
                // output line.
                if (label != null && label.enabled) Engine.Print("label " + PathOf(go.transform) + ": " + label.text.Replace("\n", "\\n"));
            }
            var manager = GameObject.Find("GameManager");
            if (manager == null) return;
            var score = manager.GetComponent<ScoreManagerScript>();
            // The int cast drops any fraction, so a score of 123.9 prints as 123.
            Engine.Print("state: " + manager.GetComponent<MainScript>().gameState + " score: " + (int)score.ScoreOrignal + " coins: " + score.coins);
        }

        public static string PathOf(Transform t)
        {
            // Recursion puts the root first: a Label under Panel under UI Root gives "UI
            // Root/Panel/Label".
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }
}
