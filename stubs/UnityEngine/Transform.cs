// Stand-in for the game engine's Transform: a local position, rotation and scale under a parent.
// World position = parent's world position + parent's rotation x (parent's scale o local position).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent tree of local position, rotation and scale and derives world values by
    /// walking up the parents; re-parenting also moves the object between the engine's root list
    /// and its parent's children.
    /// </summary>
    public enum Space { World, Self }

    public sealed class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // World position and rotation are restored after re-parenting but localScale is
                // left as is, so lossyScale can change; Unity also adjusts the local scale to keep
                // the world scale.
                var world = position;
                var worldRotation = rotation;
                SetParentKeepLocal(value);
                position = world;
                rotation = worldRotation;
            }
        }

        /// <summary>Re-parents without touching the local values (used while building and copying).</summary>
        internal void SetParentKeepLocal(Transform value)
        {
            if (ReferenceEquals(parentTransform, value)) return;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            else Engine.AddRoot(gameObject);
            Engine.Refresh(gameObject);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>A child by name, active or not; "a/b" goes down through the child a.</summary>
        public Transform FindChild(string childName) { return Find(childName); }
        public Transform Find(string childName)
        {
            var found = this;
            foreach (var step in childName.Split('/'))
            {
                found = found.children.Find(c => c.gameObject.name == step);
                if (found == null) return null;
            }
            return found;
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            return position + rotation * Vector3.Scale(lossyScale, local);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            var local = Quaternion.Inverse(rotation) * (world - position);
            var s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            var turn = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) localRotation = localRotation * turn;
            else rotation = turn * rotation;
        }

        /// <summary>Turns the object about an axis through its own position.</summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
    }
}
