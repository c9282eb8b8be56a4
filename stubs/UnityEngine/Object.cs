// Stand-in for the Unity engine (not Unity's code): Object, GameObject and Component with only
// what src/ and host/ call. The scene is the list GameObject.all; a prefab is an object kept out of it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return o == null ? destroyed : ReferenceEquals(this, o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be destroyed here, since a Component fails the cast, and removal
        /// is immediate; Unity also destroys components and delays removal to the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            if (go.transform.parentT is Transform parent) {
                parent.children.Remove(go.transform);
            }
            go.Remove();
        }

        // Copies the whole hierarchy into the scene; references inside it point at the copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(map);
            foreach (Object o in map.Values) {
                o.Remap(map);
            }
            copy.transform.parentT = null;
            copy.name = source.name + "(Clone)";
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Does nothing here; in Unity it keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        void Remap(Dictionary<Object, Object> map)
        {
            for (System.Type t = GetType(); t != typeof(Object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    object v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out Object copy)) {
                        f.SetValue(this, copy);
                    } else if (v is UnityEventBase) {
                        f.SetValue(this, System.Activator.CreateInstance(v.GetType()));
                    } else if (v is List<Transform> list) {
                        f.SetValue(this, list.ConvertAll(c => (Transform)map[c]));
                    }
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        // Self first, then depth first; inactive objects are skipped.
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeSelf) {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        // Calls the method, private or public, on each MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A missing method is skipped silently here, whereas Unity's SendMessage logs an error
            // by default when nothing receives it.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
                PlayerLoop.Call(b, methodName, value);
            }
        }

        // Takes this hierarchy out of the scene, to be copied by Instantiate.
        internal GameObject MakePrefab()
        {
            all.Remove(this);
            foreach (Transform c in transform.children) {
                c.gameObject.MakePrefab();
            }
            return this;
        }

        internal void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Component c in components) {
                c.destroyed = true;
            }
            foreach (Transform c in transform.children) {
                c.gameObject.Remove();
            }
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var go = (GameObject)Clone();
            map[this] = go;
            all.Add(go);
            go.components = components.ConvertAll(c => {
                var copy = (Component)c.Clone();
                map[c] = copy;
                if (copy is MonoBehaviour b) {
                    b.started = false;
                }
                return copy;
            });
            foreach (Transform c in transform.children) {
                c.gameObject.Copy(map);
            }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }
}
