// The two scenes, built in code from what the scripts look up. Scenes are engine
// data, so no scene file is written; missing art is a blank placeholder (a blank texture, an empty
// audio clip). Sizes: the camera sees 20 units up and down, 12 across; the walls' inner faces stand at
// x -3.5 and 3.5, the kid climbs at x -3 or 3 at 8 units a second.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void BuildSplash()
        {
            Go("Splash").AddComponent<SplashScript>();
        }

        public static void BuildJumpingKid()
        {
            new JumpingKidScene().Build();
        }

        // ---- small builders ----

        internal static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, 0);
            go.SetActive(active);
            return go;
        }

        internal static UILabel Label(GameObject parent, string name, string text = "", bool active = true)
        {
            var label = Go(name, parent, 0, 0, active).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        internal static UISprite Sprite(GameObject parent, string name, string spriteName = "")
        {
            var sprite = Go(name, parent).AddComponent<UISprite>();
            sprite.spriteName = spriteName;
            return sprite;
        }

        /// <summary>An NGUI button: children "Background" (sliced sprite) and "Label".</summary>
        internal static GameObject Button(GameObject parent, string name, string text, string spriteName = "")
        {
            var button = Go(name, parent);
            Go("Background", button).AddComponent<UISlicedSprite>().spriteName = spriteName;
            Label(button, "Label", text);
            return button;
        }

        /// <summary>NGUI's UIButtonActivate on the button: a click switches the target on or off.</summary>
        internal static void Activates(GameObject button, GameObject target, bool state)
        {
            var activate = button.AddComponent<UIButtonActivate>();
            activate.target = target;
            activate.state = state;
        }

        internal static UISlider Slider(GameObject parent, string name, bool active = true)
        {
            return Go(name, parent, 0, 0, active).AddComponent<UISlider>();
        }

        /// <summary>A box collider; deep in z, so depth never keeps two things apart.</summary>
        internal static Collider Box(GameObject go, float width, float height, float cx = 0, float cy = 0)
        {
            var box = go.AddComponent<Collider>();
            box.size = new Vector3(width, height, 1000);
            box.center = new Vector3(cx, cy, 0);
            return box;
        }

        internal static GameObject Seen(GameObject go)
        {
            go.AddComponent<Renderer>();
            return go;
        }

        internal static Texture Blank(string name) { return new Texture { name = name }; }

        internal static Texture[] Blanks(string name, int count)
        {
            var textures = new Texture[count];
            for (int i = 0; i < count; i++) textures[i] = Blank(name + i);
            return textures;
        }

        internal static PackedSprite Effect(string name, bool endsItself = true)
        {
            var sprite = Go(name, null, 0, 0, false).AddComponent<PackedSprite>();
            sprite.deactivateOnAnimEnd = endsItself;
            return sprite;
        }
    }
}
