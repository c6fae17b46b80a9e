// Stand-in for the NGUI interface kit's UIButtonActivate: a button that switches a target object on
// or off when clicked.
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    void OnClick()
    {
        if (target != null) target.SetActive(state);
    }
}
