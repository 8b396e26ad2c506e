// Stand-in for the Unity engine: Transform, the parent / child tree and the local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform() { }

        // ---- hierarchy ----

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value, true);
        }

        internal void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == (object)m_Parent) return;
            for (Transform t = parent; t != null; t = t.m_Parent)
            {
                if (t == (object)this)
                {
                    Debug.LogError("Cannot make a Transform the child of itself or of its own children");
                    return;
                }
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 position = this.position, scale = lossyScale;
            Quaternion rotation = this.rotation;
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (go.m_InScene && !go.m_Destroyed && wasActive != go.activeInHierarchy) EngineLoop.Refresh(go);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount => m_Children.Count;

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException in this stub, unlike
        /// Unity, which throws a UnityException saying the Transform child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];

        // A child by name, or a descendant by a path of names separated by '/'; inactive ones are found too.
        public Transform Find(string name)
        {
            if (name == null) return null;
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform child in t.m_Children)
                {
                    if (child.name == part) { next = child; break; }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        // Walks a copy of the children, so that a loop may reparent or destroy them.
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        // ---- local values ----

        public Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = value;
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        // ---- world values ----

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        // Scale through the parent chain, ignoring the skew a rotated non-uniform parent would add.
        internal Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        /// <summary>
        /// This stub only lets right and up be read. Unity's Transform also lets both be set, which
        /// turns the object so that this axis points the given way.
        /// </summary>
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        // ---- conversions ----

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
            return m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        // ---- movement ----

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 forward = worldPosition - position;
            if (forward.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(forward, Vector3.up);
        }
    }
}
