// Stand-in for the Facebook SDK (a sign-in service): FB, FBResult, Facebook.HttpMethod and the SDK's
// delegates. Its data is the JSON file that FACEBOOK_GRAPH_FILE names:
//   { "user": { "id", "first_name", "email", "picture" }, "friends": [ { "id", "name", "score" } ] }
// Without the file a login answers as cancelled and every API call with an error. Answers come on a
// later frame, never inside the call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Facebook;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
    public delegate void FacebookDelegate(FBResult result);
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
}

public class FBResult
{
    public string Text;
    public string Error;
    public FBResult(string text, string error) { Text = text; Error = error; }
    public override string ToString() { return Error ?? "ok"; }
}

public static class FB
{
    public static bool IsLoggedIn { get; private set; }
    public static string UserId { get; private set; } = "";
    /// <summary>What the game posted: the user's score and the feed messages.</summary>
    public static int? PostedScore { get; private set; }
    public static readonly List<string> Feed = new List<string>();

    internal static void ResetState()
    {
        IsLoggedIn = false;
        UserId = "";
        PostedScore = null;
        Feed.Clear();
    }

    static JsonNode Graph()
    {
        var path = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_FILE");
        return string.IsNullOrEmpty(path) || !File.Exists(path) ? null : JsonNode.Parse(File.ReadAllText(path));
    }

    static JsonNode User() { var graph = Graph(); return graph == null ? null : graph["user"]; }

    /// <summary>The account the file holds counts as the one remembered on the device.</summary>
    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
    {
        // In this stub onHideUnity is never called, unlike the SDK, which calls it when its
        // dialogs hide the game.
        var user = User();
        Engine.Later(() =>
        {
            if (user != null) { IsLoggedIn = true; UserId = (string)user["id"]; }
            onInitComplete();
        });
    }

    /// <summary>
    /// The scope argument is ignored here, so no permission is asked for or checked, unlike the
    /// SDK, which requests the listed permissions.
    /// </summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        var user = User();
        Engine.Later(() =>
        {
            if (user == null) { IsLoggedIn = false; callback(new FBResult("{\"cancelled\":true}", "Login cancelled")); return; }
            IsLoggedIn = true;
            UserId = (string)user["id"];
            callback(new FBResult("{\"is_logged_in\":true}", null));
        });
    }

    public static void Logout()
    {
        IsLoggedIn = false;
        UserId = "";
    }

    public static void API(string query, HttpMethod method, FacebookDelegate callback)
    {
        API(query, method, callback, null);
    }

    /// <summary>
    /// This stub answers only four query forms from the local file and gives an error for any
    /// other, unlike the SDK, which sends every query to the Graph API.
    /// </summary>
    public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
    {
        string error;
        string text = Answer(query, method, formData ?? new Dictionary<string, string>(), out error);
        Engine.Later(() => callback(new FBResult(text, error)));
    }

    static string Answer(string query, HttpMethod method, Dictionary<string, string> form, out string error)
    {
        error = null;
        var graph = Graph();
        if (graph == null || !IsLoggedIn) { error = "An active access token must be used"; return ""; }
        var user = graph["user"];
        if (method == HttpMethod.GET && query.StartsWith("me?fields="))
            return new JsonObject
            {
                ["id"] = (string)user["id"],
                ["first_name"] = (string)user["first_name"],
                ["email"] = (string)user["email"],
                ["picture"] = new JsonObject { ["data"] = new JsonObject { ["url"] = (string)user["picture"] } },
            }.ToJsonString();
        if (method == HttpMethod.POST && query == "/me/scores")
        {
            PostedScore = int.Parse(form["score"]);
            Engine.Output("facebook: score " + PostedScore);
            return "true";
        }
        if (method == HttpMethod.GET && query.StartsWith("me/friends"))
        {
            var data = new JsonArray();
            foreach (var friend in (graph["friends"] as JsonArray ?? new JsonArray()))
            {
                var row = new JsonObject { ["id"] = (string)friend["id"], ["name"] = (string)friend["name"] };
                if (friend["score"] != null)
                    row["scores"] = new JsonObject { ["data"] = new JsonArray(new JsonObject { ["score"] = (int)friend["score"] }) };
                data.Add(row);
            }
            return new JsonObject { ["data"] = data }.ToJsonString();
        }
        if (method == HttpMethod.POST && query == "me/feed")
        {
            Feed.Add(form["message"]);
            Engine.Output("facebook: feed " + form["message"]);
            return new JsonObject { ["id"] = UserId + "_" + Feed.Count }.ToJsonString();
        }
        error = "Unknown path components: " + query;
        return "";
    }
}
