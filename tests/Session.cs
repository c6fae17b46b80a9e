// A fresh run of the program for one test: the example's host, its output kept in Lines.
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class Session
    {
        public readonly List<string> Lines = new List<string>();

        /// <summary>A new program; prepare runs on its settings before the splash hands over to the game.</summary>
        public Session(bool toMainMenu = true, Action prepare = null)
        {
            // The game's own statics live as long as the process; a new program starts with them fresh.
            ScoreManagerScript.startScore = false;
            ClickManager.IsLoadingHudActive = false;
            CountDownScript.IsCountdownCompleted = false;
            FaceBookAPI.OnDataRecieved = null;
            ScorePopupItem.ResetDelay();
            Engine.Output = Lines.Add;
            Host.Start();
            if (prepare != null) prepare();
            if (toMainMenu) Run("wait 4.2");
        }

        public Session Run(params string[] commands)
        {
            foreach (var command in commands) Host.Execute(command);
            return this;
        }

        /// <summary>The lines printed from here on.</summary>
        public List<string> Since(Action act)
        {
            int from = Lines.Count;
            act();
            return Lines.Skip(from).ToList();
        }

        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            var go = Engine.SceneObjects(false).First(g => g.name == names[0]);
            foreach (var name in names.Skip(1)) go = go.transform.Find(name).gameObject;
            return go;
        }

        public const string Ui = "UI Root/Panel/";

        /// <summary>Whether the panel at this path under the interface's panel is shown.</summary>
        public static bool Shown(string path) { return Find(Ui + path).activeInHierarchy; }
        public static MainScript Main { get { return Get<MainScript>("GameManager"); } }
        public static NinjaJumpScript Ninja { get { return Get<NinjaJumpScript>("MyPlayer/Kid"); } }

        public static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }
        public static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }

        public IEnumerable<string> Errors { get { return Lines.Where(l => l.StartsWith("log: error")); } }
    }
}
