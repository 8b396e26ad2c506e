// Stand-in for the Unity engine: GameObject, a named node holding components (registry, activation, find, tags, messages).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        // In the scene: gets its lifecycle and updates and is found by Find. Prefab templates and placeholders are not.
        internal bool m_InScene;
        internal bool m_KeepOnLoad;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true, detached: true)
        {
            JoinScene();
        }

        // A GameObject outside the scene (a copy being built, a template or a placeholder); JoinScene puts it in.
        internal GameObject(string name, bool activeSelf, bool detached)
        {
            this.name = name;
            m_ActiveSelf = activeSelf;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted and stored as a tag here, unlike Unity, which rejects a tag that
        /// is not defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer in this stub, unlike Unity, which accepts only layers 0
        /// to 31.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }

        public bool CompareTag(string tag) => this.tag == NativeString(tag);

        // The engine's native side reads a string up to its first NUL (e.g. a tag from a fixed-size table field).
        static string NativeString(string s) => s == null || s.IndexOf('\0') < 0 ? s : s.Substring(0, s.IndexOf('\0'));

        // ---- activation ----

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        // The old (4.x) flag: reads as activeInHierarchy, writes as SetActive.
        public bool active
        {
            get => activeInHierarchy;
            set => SetActive(value);
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            if (m_InScene && !m_Destroyed) EngineLoop.Refresh(this);
        }

        // ---- components ----

        internal static Component CreateComponent(Type type)
        {
            var c = (Component)NewInstance(type);
            FillSerializedDefaults(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            Component c = CreateComponent(componentType);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (m_InScene && !m_Destroyed)
            {
                if (c is MonoBehaviour mb) EngineLoop.AddBehaviour(mb);
                EngineLoop.Refresh(this, c);
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) EngineLoop.DestroyBehaviour(mb);
            c.m_Destroyed = true;
            m_Components.Remove(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t && c) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && c) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t && c) list.Add(t);
            return list.ToArray();
        }

        // Depth first, this object first; only objects active in the hierarchy, as in Unity.
        public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));

        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in m_Transform.m_Children)
            {
                c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list);
            var result = new T[list.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)(object)list[i];
            return result;
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(type, includeInactive, list);
            return list.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && c) list.Add(c);
            foreach (Transform child in m_Transform.m_Children)
                child.gameObject.CollectInChildren(type, includeInactive, list);
        }

        // The old (4.x) shortcuts.
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Renderer renderer => GetComponent<Renderer>();

        // ---- find ----

        // By name, or by path when the name holds '/' (a leading '/' anchors it at a root); only active objects.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in EngineLoop.SceneObjects())
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool rooted = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.name != first || (rooted && go.m_Transform.m_Parent != null)) continue;
                Transform t = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            tag = NativeString(tag);
            foreach (GameObject go in EngineLoop.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            tag = NativeString(tag);
            var list = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                received |= t.gameObject.Deliver(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = Broadcast(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Broadcast(string methodName, object parameter)
        {
            bool received = Deliver(methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
                received |= child.gameObject.Broadcast(methodName, parameter);
            return received;
        }

        // Calls every method of that name on this object's scripts (any visibility); messages do not reach inactive objects.
        bool Deliver(string methodName, object value)
        {
            if (m_Destroyed || !activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !c) continue;
                MethodInfo m = EngineLoop.FindMessage(c.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                EngineLoop.Call(mb, m, args);
            }
            return received;
        }

        // ---- scene membership and destruction ----

        // Puts this tree into the scene and runs Awake / OnEnable where it is active.
        internal void JoinScene()
        {
            AddToScene(this);
            EngineLoop.Refresh(this);
        }

        static void AddToScene(GameObject go)
        {
            go.m_InScene = true;
            EngineLoop.AddObject(go);
            foreach (Component c in go.m_Components)
                if (c is MonoBehaviour mb) EngineLoop.AddBehaviour(mb);
            foreach (Transform child in go.m_Transform.m_Children)
                AddToScene(child.gameObject);
        }

        // Takes this tree out of the scene (a template registered as a prefab).
        internal void LeaveScene()
        {
            m_InScene = false;
            EngineLoop.RemoveObject(this);
            foreach (Component c in m_Components)
                if (c is MonoBehaviour mb) EngineLoop.RemoveBehaviour(mb);
            foreach (Transform child in m_Transform.m_Children)
                child.gameObject.LeaveScene();
        }

        internal void DestroyTree()
        {
            if (m_Destroyed || m_Dying) return;
            var all = new List<GameObject>();
            Collect(this, all);
            foreach (GameObject go in all) go.m_Dying = true;
            // OnDisable for what is enabled, then OnDestroy for what has woken, then everything is gone.
            foreach (GameObject go in all)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) EngineLoop.Disable(mb);
            foreach (GameObject go in all)
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) EngineLoop.DestroyBehaviour(mb);
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
                EngineLoop.RemoveObject(go);
            }
            Transform parent = m_Transform.m_Parent;
            if (parent != null)
            {
                parent.m_Children.Remove(m_Transform);
                m_Transform.m_Parent = null;
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.gameObject, all);
        }
    }
}
