// Stand-in for UnityEngine.Object: the base of everything the engine owns. A destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Player.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This marks the root of a child's hierarchy, so the whole tree is kept; Unity honours
            // only root objects and warns when given a child.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return Instantiate(original);
            GameObject copy = GameObject.Copy(go, parent);
            if (original is Component c) return copy.GetComponents(c.GetType())[Array.IndexOf(go.GetComponents(c.GetType()), c)];
            return copy;
        }
        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go != null) return Instantiate(original, null);
            Object clone = (Object)Activator.CreateInstance(original.GetType());
            CopyFields(original, clone, null);
            clone.name = original.name + "(Clone)";
            return clone;
        }

        // Copies what Unity would serialise: public and [SerializeField] fields of plain, struct, enum,
        // Object and list types. References into the copied hierarchy are pointed at their copies.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    if (v is Object o)
                    {
                        if (map != null && map.TryGetValue(o, out Object mapped)) v = mapped;
                    }
                    else if (v is System.Collections.IList list && !(v is Array))
                    {
                        var copy = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                        foreach (object item in list)
                            copy.Add(item is Object io && map != null && map.TryGetValue(io, out Object m) ? m : item);
                        v = copy;
                    }
                    else if (v is Array arr)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object io && map != null && map.TryGetValue(io, out Object m)) copy.SetValue(m, i);
                        v = copy;
                    }
                    else if (v != null && !(v is string) && !v.GetType().IsValueType && !(v is Delegate))
                        continue;
                    if (v is Delegate) continue;
                    f.SetValue(to, v);
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in Player.Roots())
                foreach (Component c in root.GetComponentsInChildren(type, false))
                    return c;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var all = new List<T>();
            foreach (GameObject root in Player.Roots())
                foreach (Component c in root.GetComponentsInChildren(typeof(T), false))
                    all.Add((T)(Object)c);
            return all.ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
