// Stand-in for Unity's Transform (not Unity's code): a local pose under a parent, no scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTr;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }

        public Vector3 position
        {
            get => parentTr == null ? localPos : parentTr.position + parentTr.rotation * localPos;
            set => localPos = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position);
        }

        public Quaternion rotation
        {
            get => parentTr == null ? localRot : parentTr.rotation * localRot;
            set => localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent { get => parentTr; set => SetParent(value, true); }

        public Transform root => parentTr == null ? this : parentTr.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTr?.children.Remove(this);
            parentTr = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            if (newParent != null && newParent.gameObject.prefab) EngineHost.MakePrefab(gameObject);
        }

        public bool IsChildOf(Transform other)
        {
            for (var t = this; t != null; t = t.parentTr)
                if (t == other) return true;
            return false;
        }

        /// <summary>
        /// This searches only the direct children, by exact name, while Unity's Find also follows
        /// paths such as "a/b".
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (var c in children)
                if (c.name == childName) return c;
            return null;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        /// <summary>Rotates about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) => localRot = localRot * Quaternion.Euler(eulers);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        internal void BecomeRect()
        {
            var rect = new RectTransform { parentTr = parentTr, children = children, localPos = localPos, localRot = localRot, go = go };
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = rect;
            foreach (var c in children) c.parentTr = rect;
            go.components[go.components.IndexOf(this)] = rect;
            go.tr = rect;
        }
    }

    /// <summary>UI transform: a Transform here.</summary>
    public class RectTransform : Transform { }
}
