// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject (with the GameObject shortcuts).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;

        /// <summary>
        /// As on GameObject here, any string is accepted as a tag; Unity instead rejects a tag that
        /// is not defined in its tag manager.
        /// </summary>
        public string tag
        {
            get => m_GameObject.tag;
            set => m_GameObject.tag = value;
        }

        public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public Component GetComponentInChildren(Type t) => m_GameObject.GetComponentInChildren(t);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) => m_GameObject.GetComponentsInChildren(t, includeInactive);

        public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessage(methodName, value, options);

        public void SendMessageUpwards(string methodName) => m_GameObject.SendMessageUpwards(methodName);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessageUpwards(methodName, value, options);

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => m_GameObject.BroadcastMessage(methodName, parameter, options);

        // The old (4.x) shortcuts.
        public Rigidbody rigidbody => m_GameObject.rigidbody;
        public Collider collider => m_GameObject.collider;
        public Camera camera => m_GameObject.camera;
        public AudioSource audio => m_GameObject.audio;
        public Animation animation => m_GameObject.animation;
        public ParticleSystem particleSystem => m_GameObject.particleSystem;
        public Renderer renderer => m_GameObject.renderer;
    }
}
