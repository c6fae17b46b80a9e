// Stand-in for the analytics service's plugin: keeps and prints the session and its events.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAgent
{
    public static bool SessionOpen { get; private set; }
    public static readonly List<string> Events = new List<string>();

    internal static void ResetState() { SessionOpen = false; Events.Clear(); }

    public static void StartSession(string apiKey) { SessionOpen = true; Engine.Print("analytics: session started"); }
    public static void LogEvent(string eventName) { Events.Add(eventName); Engine.Print("analytics: " + eventName); }
    public static void EndSession() { SessionOpen = false; Engine.Print("analytics: session ended"); }
}
