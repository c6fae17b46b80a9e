// Stand-in for Prime31's EtceteraAndroid plugin (native device dialogs): an alert stays open until the
// host answers it with one of its buttons' text, which fires EtceteraAndroidManager.alertButtonClickedEvent.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
    static string[] openButtons;

    internal static void ResetState() { openButtons = null; EtceteraAndroidManager.ResetState(); }

    public static string[] OpenAlertButtons { get { return openButtons; } }

    public static void showAlert(string title, string message, string positiveButton)
    {
        Open(title, message, new[] { positiveButton });
    }

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        Open(title, message, new[] { positiveButton, negativeButton });
    }

    static void Open(string title, string message, string[] buttons)
    {
        openButtons = buttons;
        Engine.Print("alert: " + title + " | " + message + " | " + string.Join(" / ", buttons));
    }

    /// <summary>The host's side: the player taps a button of the open alert.</summary>
    public static bool AnswerAlert(string button)
    {
        if (openButtons == null || Array.IndexOf(openButtons, button) < 0) return false;
        openButtons = null;
        EtceteraAndroidManager.ButtonClicked(button);
        return true;
    }

    public static void showToast(string text, bool useShortDuration) { Engine.Print("toast: " + text); }
    public static void initTTS() { }
}

public static class EtceteraAndroidManager
{
    public static event Action<string> alertButtonClickedEvent;

    internal static void ResetState() { alertButtonClickedEvent = null; }

    internal static void ButtonClicked(string button)
    {
        if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
    }
}
