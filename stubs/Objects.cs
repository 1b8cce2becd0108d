// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and messages,
// as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only an in-scene GameObject is queued, and any other Object, a component included,
            // is ignored here. Unity's Destroy on a component removes that component from its
            // object.
            GameObject go = obj as GameObject;
            if (go != null && go.inScene) Loop.doomed.Add(go);
        }

        // Copies the object and its children, names the copy "name(Clone)" and places it, with no
        // parent, in the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The cast makes a non-GameObject original throw InvalidCastException here, whereas
            // Unity's Instantiate copies any Object, components included.
            GameObject copy = Copy(((GameObject)original), null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.Attach(parent);
            foreach (Component c in source.components)
                if (!(c is Transform)) copy.components.Add(c.CopyFor(copy));
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool inScene = true;
        readonly Transform own;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            own = AddComponent<Transform>();
            Loop.objects.Add(this);
        }

        public Transform transform { get { return own; } }
        public GameObject gameObject { get { return this; } }

        // False once the object has left the scene (destroyed, or made a prefab).
        public bool isInScene { get { return inScene; } }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (own.parent == null || own.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) Loop.StopCoroutines(this);
        }

        // Host side: takes the object and its children out of the scene, as a prefab to clone.
        public GameObject ToPrefab()
        {
            LeaveScene();
            return this;
        }

        internal void LeaveScene()
        {
            foreach (GameObject g in Tree()) { g.inScene = false; Loop.objects.Remove(g); }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in own.children.ToArray())
                foreach (GameObject g in child.gameObject.Tree()) yield return g;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.owner = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public void SendMessage(string methodName) { Deliver(methodName, false, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Deliver(methodName, true, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Deliver(methodName, false, null, options); }

        // This object and all its children.
        public void BroadcastMessage(string methodName, object value)
        {
            bool received = false;
            foreach (GameObject g in Tree()) received |= g.Receive(methodName, true, value);
            if (!received) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        void Deliver(string methodName, bool hasValue, object value, SendMessageOptions options)
        {
            if (!Receive(methodName, hasValue, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        bool Receive(string methodName, bool hasValue, object value)
        {
            if (!activeInHierarchy) return false;
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                received |= b.Call(methodName, hasValue, value);
            return received;
        }

        // Active objects in the scene only.
        public static GameObject Find(string name)
        {
            // Names are compared whole, so a name holding '/' never matches, unlike Unity, whose
            // GameObject.Find treats '/' as a path through the hierarchy.
            return Loop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Loop.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public Animation animation { get { return owner.animation; } }
        public AudioSource audio { get { return owner.audio; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Collider collider { get { return owner.collider; } }
        public GUITexture guiTexture { get { return owner.guiTexture; } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        internal virtual Component CopyFor(GameObject copy)
        {
            // MemberwiseClone copies fields shallowly, so a copied component's references and
            // arrays still point at the source's objects. Unity's Instantiate copies serialized
            // arrays and remaps references to objects inside the copied hierarchy onto their
            // copies.
            Component c = (Component)MemberwiseClone();
            c.owner = copy;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public Coroutine StartCoroutine(IEnumerator routine) { return Loop.Start(this, routine); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Loop.Start(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return Loop.Start(this, (IEnumerator)Find(GetType(), methodName, 0).Invoke(this, null), methodName); }
        public void StopCoroutine(string methodName) { Loop.Stop(this, methodName); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.Repeat(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Loop.Cancel(this, methodName); }

        public static void print(object message) { Debug.Log(message); }

        internal override Component CopyFor(GameObject copy)
        {
            MonoBehaviour c = (MonoBehaviour)base.CopyFor(copy);
            c.started = false;
            return c;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            MethodInfo found;
            if (!methods.TryGetValue((type, name, parameters), out found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                methods[(type, name, parameters)] = found;
            }
            return found;
        }

        // Calls the method of that name, with the value where one is given and the method takes it;
        // a method that returns IEnumerator runs as a coroutine of this behaviour.
        internal bool Call(string name, bool hasValue, object value)
        {
            MethodInfo m = hasValue ? Find(GetType(), name, 1) ?? Find(GetType(), name, 0) : Find(GetType(), name, 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform newParent)
        {
            if (up != null) up.children.Remove(this);
            up = newParent;
            if (up != null) up.children.Add(this);
        }

        public Vector3 position
        {
            // With no scale in this stub, world position is only the parent's position plus the
            // rotated local position, whereas Unity also applies the parents' scale.
            get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
            set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
        }

        public Quaternion rotation
        {
            get { return up == null ? localRotation : up.rotation * localRotation; }
            set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public int childCount { get { return children.Count; } }

        // Host side: a child by name.
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

        public void Rotate(float x, float y, float z) { localRotation = Normal(localRotation * Quaternion.Euler(x, y, z)); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = Normal(q * rotation);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        static Quaternion Normal(Quaternion q)
        {
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }
}
