// Stand-in for the NGUI interface kit's helpers: TweenPosition, NGUITools.AddChild and Destroy, NGUIDebug.Log.
using UnityEngine;

/// <summary>Moves its object's local position to a target over a duration of unscaled time.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration;
    float elapsed;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        var tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween.elapsed = 0;
        tween.enabled = true;
        if (duration <= 0) go.transform.localPosition = pos;
        return tween;
    }

    void Update()
    {
        elapsed += Engine.FrameTime;
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        transform.localPosition = Vector3.Lerp(from, to, t);
        if (t >= 1) enabled = false;
    }
}

public static class NGUITools
{
    /// <summary>An instance of the prefab under the parent, at local position zero and scale one.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var child = (GameObject)Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        child.transform.localScale = Vector3.one;
        child.layer = parent.layer;
        return child;
    }

    /// <summary>Takes the object out of its parent at once, then destroys it at the end of the frame.</summary>
    public static void Destroy(Object obj)
    {
        var go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }
}

public static class NGUIDebug
{
    public static void Log(string text) { Debug.Log(text); }
}
