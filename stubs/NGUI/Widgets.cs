// Stand-in for the NGUI interface kit's widgets: MonoBehaviours that hold the state the scripts set
// and read (text, sprite name, slider value, material), and a carousel's centring and spring. Nothing
// is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
}

public class UITexture : MonoBehaviour
{
    public Material material;
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>Lays its children out in a column; repositionNow makes its next Update do it.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 50f;
    public bool repositionNow;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(0, -i * cellHeight, 0);
    }
}

/// <summary>Reports which of its children stands nearest to the view's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    /// <summary>The position of the scroll panel's parent, where the view is; the scroll panel is the
    /// nearest object up the tree with a SpringPanel, and a drag moves it, not the view.</summary>
    internal Vector3 ViewCentre
    {
        get
        {
            var panel = transform;
            while (panel != null && panel.GetComponent<SpringPanel>() == null) panel = panel.parent;
            return (panel != null && panel.parent != null ? panel.parent : transform).position;
        }
    }

    public GameObject centeredObject
    {
        get
        {
            GameObject nearest = null;
            float best = float.MaxValue;
            var centre = ViewCentre;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                float distance = Vector3.Distance(child.position, centre);
                if (distance < best) { best = distance; nearest = child.gameObject; }
            }
            return nearest;
        }
    }
}

/// <summary>Enabled after a drag: each frame moves its object (the scroll panel) towards the position
/// that puts the centred child of its UICenterOnChild on the view's centre, and disables itself there.</summary>
public class SpringPanel : MonoBehaviour
{
    public float strength = 10f;

    void Update()
    {
        var center = GetComponentInChildren<UICenterOnChild>();
        var child = center == null ? null : center.centeredObject;
        var offset = child == null ? Vector3.zero : center.ViewCentre - child.transform.position;
        offset.z = 0;
        if (offset.magnitude < 0.01f)
        {
            transform.position += offset;
            enabled = false;
        }
        else transform.position += offset * Mathf.Clamp01(strength * Engine.FrameTime);
    }
}

public class SpringPosition : MonoBehaviour
{
}
