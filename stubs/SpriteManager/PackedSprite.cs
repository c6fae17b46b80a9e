// Stand-in for the SpriteManager package's PackedSprite: keeps the index of the animation it plays.
// Like the package's anim-end action, an object set to deactivate on the end of an animation is
// switched off once the animation's length has run.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
    public int playingAnimation = -1;
    public float animationLength = 0.5f;
    public bool deactivateOnAnimEnd;
    float playedFor = -1;

    public void PlayAnim(int index)
    {
        playingAnimation = index;
        playedFor = 0;
    }

    void Update()
    {
        if (playedFor < 0) return;
        playedFor += Time.deltaTime;
        if (playedFor < animationLength) return;
        playedFor = -1;
        if (deactivateOnAnimEnd) gameObject.SetActive(false);
    }
}
