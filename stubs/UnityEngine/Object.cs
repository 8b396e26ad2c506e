// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object (names, ids, Instantiate, Destroy, fake null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
#pragma warning disable SYSLIB0050 // the Serializable / NonSerialized flags are read as Unity's serializer reads them

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;

        int m_InstanceID = --s_nextId;
        string m_Name = "";

        // Set once the object is destroyed: from then on it compares equal to null and converts to false.
        internal bool m_Destroyed;
        // Set while its OnDisable / OnDestroy run on the way out, so that it is not destroyed twice.
        internal bool m_Dying;

        public string name
        {
            get => this is Component c && c.m_GameObject != null ? c.m_GameObject.name : m_Name;
            set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.name = value; else m_Name = value; }
        }

        public int GetInstanceID() => m_InstanceID;

        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return other is Object o && this == o;
        }

        public override int GetHashCode() => m_InstanceID;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        // ---- Instantiate ----

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
                return CloneTree(go, null, null);
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject, null, null, c, out Component mapped);
                return copy == null ? null : mapped;
            }
            return CloneAsset(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is GameObject go)
                return CloneTree(go, position, rotation);
            if (original is Component c)
            {
                CloneTree(c.gameObject, position, rotation, c, out Component mapped);
                return mapped;
            }
            return CloneAsset(original);
        }

        static Object CloneAsset(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            // Unity copies an asset through its serializer, so the copy gets its own data, but
            // here the clone is shallow and shares every reference-typed field (arrays,
            // dictionaries, lists) with its original.
            Object copy = (Object)original.MemberwiseClone();
            copy.m_InstanceID = --s_nextId;
            copy.m_Name = original.m_Name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject original, Vector3? position, Quaternion? rotation)
            => CloneTree(original, position, rotation, null, out _);

        static GameObject CloneTree(GameObject original, Vector3? position, Quaternion? rotation, Component wanted, out Component wantedCopy)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CopyStructure(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            root.transform.m_LocalPosition = position ?? original.transform.position;
            root.transform.m_LocalRotation = rotation ?? original.transform.rotation;
            root.transform.m_LocalScale = original.transform.localScale;
            foreach (var (from, to) in pairs)
                CopyFields(from, to, map);
            wantedCopy = wanted != null && map.TryGetValue(wanted, out Object w) ? (Component)w : null;
            // The copies join the scene and start their lifecycle, parents first.
            root.JoinScene();
            return root;
        }

        static GameObject CopyStructure(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name, source.m_ActiveSelf, detached: true);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.isStatic = source.isStatic;
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.m_LocalPosition = st.m_LocalPosition;
            ct.m_LocalRotation = st.m_LocalRotation;
            ct.m_LocalScale = st.m_LocalScale;
            if (parent != null)
            {
                ct.m_Parent = parent;
                parent.m_Children.Add(ct);
            }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || IsNull(c)) continue;
                Component cc = GameObject.CreateComponent(c.GetType());
                cc.m_GameObject = copy;
                if (c is Behaviour b) ((Behaviour)cc).m_Enabled = b.m_Enabled;
                copy.m_Components.Add(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (Transform child in st.m_Children)
                CopyStructure(child.gameObject, ct, map, pairs);
            return copy;
        }

        // Fields the engine keeps for itself are not copied.
        static readonly HashSet<Type> s_CoreTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject)
        };

        static readonly Dictionary<Type, List<FieldInfo>> s_CopiedFields = new Dictionary<Type, List<FieldInfo>>();

        // Script fields are copied as Unity's serializer would (public or [SerializeField], not [NonSerialized]);
        // the stand-in libraries' own classes (UnityEngine, Plugins) keep their state in private fields, so all of
        // theirs are copied but delegates, which no serializer keeps.
        static List<FieldInfo> CopiedFields(Type type)
        {
            lock (s_CopiedFields)
            {
                if (s_CopiedFields.TryGetValue(type, out var list)) return list;
                list = new List<FieldInfo>();
                for (Type t = type; t != null && !s_CoreTypes.Contains(t); t = t.BaseType)
                {
                    bool standIn = IsStandInAssembly(t.Assembly);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (standIn ? !typeof(Delegate).IsAssignableFrom(f.FieldType) : IsSerialized(f)) list.Add(f);
                    }
                }
                s_CopiedFields[type] = list;
                return list;
            }
        }

        static bool IsStandInAssembly(Assembly a)
        {
            string n = a.GetName().Name;
            return n == "UnityEngine" || n == "Plugins";
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Unity does not serialize an array or list whose element type is itself an array or
            // list, but this recursion accepts them, so script fields of such types are copied
            // here.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || (t.Namespace ?? "").StartsWith("System")) return false;
            if (t.IsValueType) return t.Namespace == "UnityEngine" || IsMarkedSerializable(t);
            return IsMarkedSerializable(t) && !t.IsGenericType;
        }

        static bool IsMarkedSerializable(Type t) => (t.Attributes & TypeAttributes.Serializable) != 0;

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in CopiedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }

        // References to objects inside the copied tree are pointed at the copies; collections and
        // serializable classes and structs are copied as the serializer would; everything else is shared.
        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // Unity's serializer gives up past ten levels of nesting, but this copy stops after
            // depth 7 and shares whatever lies deeper with the original.
            if (depth > 7) return value;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array arr)
            {
                if (arr.Rank != 1) return value;
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t.GetGenericTypeDefinition() == typeof(HashSet<>)))
                return Activator.CreateInstance(t, value);
            if (t.IsValueType ? !IsSerializableType(t) : !IsMarkedSerializable(t)) return value;
            object clone = NewInstance(t);   // a struct is boxed: its fields are set in the box
            foreach (FieldInfo f in CopiedFields(t))
                f.SetValue(clone, CopyValue(f.GetValue(value), map, depth + 1));
            return clone;
        }

        // A script's serialized arrays, lists, strings and [Serializable] class fields are never null
        // in a scene or prefab: the serializer stores them empty. A new script gets the same.
        internal static void FillSerializedDefaults(Component c)
        {
            if (IsStandInAssembly(c.GetType().Assembly)) return;
            foreach (FieldInfo f in CopiedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t.IsClass && !typeof(Object).IsAssignableFrom(t)) f.SetValue(c, NewInstance(t));
            }
        }

        internal static object NewInstance(Type type)
        {
            try { return Activator.CreateInstance(type, true); }
            catch (MissingMethodException)
            {
                // No parameterless constructor: a blank object, with Object's own fields set up.
                object blank = RuntimeHelpers.GetUninitializedObject(type);
                if (blank is Object) typeof(Object).GetConstructor(Type.EmptyTypes).Invoke(blank, null);
                return blank;
            }
        }

        // ---- Destroy ----

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj) || IsAsset(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj) || IsAsset(obj)) return;
            DestroyNow(obj);
        }

        // A prefab template or placeholder (a GameObject outside the scene) is not destroyed, as in Unity.
        static bool IsAsset(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.m_GameObject;
            if (go == null || go.m_InScene) return false;
            Debug.LogError("Destroying assets is not permitted to avoid data loss.");
            return true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // Unity only keeps root objects here and warns when given a child, but this stub marks
            // the root of the given object's tree as kept instead.
            go.transform.root.gameObject.m_KeepOnLoad = true;
        }

        // ---- Find ----

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        // The array's element type is the requested type, so `as Rigidbody[]` works on the result as in Unity.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_Components)
                    if (!IsNull(c) && type.IsInstanceOfType(c)) found.Add(c);
            }
            Array result = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }
}
