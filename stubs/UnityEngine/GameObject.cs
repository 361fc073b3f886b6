// Stand-in for UnityEngine.GameObject: a named node holding components, active or not, in a Transform hierarchy.
// A placeholder (a prefab whose layout is not shipped, and every copy of it) creates the child or the
// component it is asked for the first time, so that code written against the real prefab runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        internal bool placeholder;
        internal Dictionary<string, string> values;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            var t = new Transform();
            t.Attach(this);
            components.Add(t);
            if (register) Player.AddRoot(this);
        }

        /// <summary>A stand-in for a prefab: blank, or with the children its layout lists, one path a line
        /// ("-" before a path: that object starts inactive; "[path/]Component.field=value": that field's value on its component).</summary>
        public static GameObject CreatePlaceholder(string name, string layout = "")
        {
            var go = new GameObject(name, false) { placeholder = true };
            foreach (string line in layout.Split('\n'))
            {
                string path = line.Trim();
                if (path.Length == 0) continue;
                int eq = path.IndexOf('=');
                if (eq > 0)
                {
                    int cut = path.LastIndexOf('/', eq);
                    // For example, "Panel/Label.text=Hi" gives eq 16 and cut 5, so the Panel
                    // child's values get the key "Label.text" with the value "Hi"; with no slash,
                    // cut is -1 and the key goes on the placeholder itself.
                    GameObject owner = cut < 0 ? go : go.transform.Find(path.Substring(0, cut)).gameObject;
                    (owner.values ??= new Dictionary<string, string>())[path.Substring(cut + 1, eq - cut - 1)] = path.Substring(eq + 1);
                    continue;
                }
                Transform t = go.transform.Find(path.TrimStart('-'));
                // A leading "-" clears only that child's own active flag, which keeps it and
                // everything under it out of activeInHierarchy.
                if (path[0] == '-') t.gameObject.activeSelfValue = false;
            }
            return go;
        }
        public bool isPlaceholder { get { return placeholder; } }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null ? !destroyed : transform.parent.gameObject.activeInHierarchy); }
        }
        public bool isStatic { get; set; }
        /// <summary>
        /// Every object reports the current scene, including those kept by DontDestroyOnLoad, which
        /// Unity moves into a scene of their own.
        /// </summary>
        public UnityEngine.SceneManagement.Scene scene { get { return new UnityEngine.SceneManagement.Scene(Player.currentScene); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool before = activeInHierarchy;
            activeSelfValue = value;
            Player.ActivationChanged(this, before);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) { return AddComponent(type, false); }
        /// <summary>A component that a placeholder holds also holds its prefab references: each GameObject field is a blank placeholder named after it.</summary>
        Component AddComponent(Type type, bool onPrefab)
        {
            if (type == typeof(Transform)) return transform;
            var c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            // On a placeholder, each public GameObject field that is still null becomes a new
            // blank placeholder named after the field. Other public fields take the layout value
            // keyed by type and field name, such as "Label.text", converted with the invariant
            // culture.
            if (onPrefab)
                foreach (var f in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                    if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null) f.SetValue(c, CreatePlaceholder(f.Name));
                    else if (values != null && values.TryGetValue(type.Name + "." + f.Name, out string v)) f.SetValue(c, Convert.ChangeType(v, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            components.Add(c);
            foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in ((RequireComponent)a).types)
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Player.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // A placeholder creates any concrete component type it is asked for and lacks, where
            // Unity's GetComponent gives null.
            if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                return AddComponent(type, true);
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
        public Component[] GetComponents(Type type)
        {
            Component[] found = components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
            if (found.Length == 0 && GetComponent(type) is Component created) return new[] { created };
            return found;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(typeof(T), includeInactive);
            return all.Length > 0 ? (T)(object)all[0] : placeholder ? GetComponent<T>() : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, type, includeInactive, found);
        }
        /// <summary>
        /// This walks up through inactive objects too, whereas Unity's overload without arguments
        /// skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.components)
                    if (c is T found && !c.destroyed) return found;
            }
            return default(T);
        }

        /// <summary>Finds an active object by name, or by path from a root ("UI Root/Panel").</summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            foreach (GameObject root in Player.Roots())
            {
                if (!root.activeInHierarchy) continue;
                if (path.Contains("/"))
                {
                    int slash = path.IndexOf('/');
                    if (root.name != path.Substring(0, slash)) continue;
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    GameObject hit = FindActive(root, path);
                    if (hit != null) return hit;
                }
            }
            return null;
        }
        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject hit = FindActive(child.gameObject, name);
                if (hit != null) return hit;
            }
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag) is GameObject[] a && a.Length > 0 ? a[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject root in Player.Roots())
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                    if (t.gameObject.tag == tag) found.Add(t.gameObject);
            return found.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Player.CallMethod(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        /// <summary>
        /// The options argument is ignored, so no error is logged when nothing receives the
        /// message, unlike SendMessage above and unlike Unity with RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (Component c in GetComponentsInChildren<Component>(true))
                Player.CallMethod(c, methodName, value);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, pair.Value, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Transform from)
                    ((Transform)pair.Value).CopyLocal(from);
            if (parent != null) copy.transform.SetParent(parent, false);
            else Player.AddRoot(copy);
            Player.Activate(copy);
            return copy;
        }
        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, false)
            {
                activeSelfValue = original.activeSelfValue,
                placeholder = original.placeholder,
                values = original.values,
                layer = original.layer,
                tag = original.tag
            };
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.Attach(go);
                if (c is Behaviour b) ((Behaviour)cc).enabledValue = b.enabledValue;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.AttachTo(go.transform);
            }
            return go;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            if (wasActive)
                foreach (Component c in components.ToArray())
                    if (c is Behaviour b && b.enabledValue) Player.Disable(b);
            foreach (Component c in components.ToArray())
                c.DestroyComponent();
            if (transform.parent != null) transform.Detach();
            Player.RemoveRoot(this);
            destroyed = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;
        public RequireComponent(Type type) { types = new[] { type }; }
        public RequireComponent(Type type, Type type2) { types = new[] { type, type2 }; }
    }
}
