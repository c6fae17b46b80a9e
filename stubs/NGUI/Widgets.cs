// Stand-in for the NGUI interface kit's widgets: MonoBehaviours that hold the state the scripts set
// and read (text, sprite name, slider value, material). Nothing is drawn.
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

/// <summary>Reports which of its children stands nearest to its own position.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject
    {
        get
        {
            GameObject nearest = null;
            float best = float.MaxValue;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                float distance = Vector3.Distance(child.position, transform.position);
                if (distance < best) { best = distance; nearest = child.gameObject; }
            }
            return nearest;
        }
    }
}

/// <summary>Enabled while a scroll panel springs into place.</summary>
public class SpringPanel : MonoBehaviour
{
}

public class SpringPosition : MonoBehaviour
{
}
