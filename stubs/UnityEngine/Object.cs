// Stand-in for the Unity engine (namespace UnityEngine), not the engine: objects, components and the
// messages between them, as far as the scripts in src/ and a host that lays out objects need them.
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
        public string name;

        internal bool destroyed;

        /// <summary>A destroyed or missing object tests false.</summary>
        public static implicit operator bool(Object o)
        {
            return o is not null && !o.IsDestroyed;
        }

        internal virtual bool IsDestroyed => destroyed;

        /// <summary>An active copy of the object, or of a component's object, and its children.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unlike Unity, where a copy keeps the original's active state, every copy here is
            // made active, so copies of an inactive prefab wake and run.
            copy.SetActiveRecursively(true);
            return original is Component ? copy.GetComponent(original.GetType()) : copy;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Destroys the object at the end of the first frame that is t seconds on.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj is not null)
                Host.destroys.Add((obj, Time.time + t));
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Any string is taken as a tag here; Unity throws for a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            all.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        public AudioSource audio => GetComponent<AudioSource>();

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            // Unity reads a name that contains '/' as a path through the hierarchy; here the whole
            // string must equal the object's name.
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a component; on an active object a behaviour gets Awake and Main at once.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (Transform child in transform.children.ToList())
                child.gameObject.SetActiveRecursively(state);
            Wake();
        }

        public void SendMessageUpwards(string methodName)
        {
            SendMessageUpwards(methodName, SendMessageOptions.RequireReceiver);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            Upwards(methodName, new object[0], options);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            Upwards(methodName, new[] { value }, options);
        }

        /// <summary>Every behaviour on this object and its parents that has the method gets the message.</summary>
        void Upwards(string methodName, object[] args, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                received |= t.gameObject.Receive(methodName, args);
            Check(received, methodName, options);
        }

        /// <summary>Every behaviour on this object and its descendants that has the method gets the message.</summary>
        public void BroadcastMessage(string methodName)
        {
            Check(Broadcast(methodName, new object[0]), methodName, SendMessageOptions.RequireReceiver);
        }

        bool Broadcast(string methodName, object[] args)
        {
            bool received = Receive(methodName, args);
            foreach (Transform child in transform.children.ToList())
                received |= child.gameObject.Broadcast(methodName, args);
            return received;
        }

        static void Check(bool received, string methodName, SendMessageOptions options)
        {
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An inactive object gets no message; a disabled behaviour still does.</summary>
        internal bool Receive(string methodName, object[] args)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                    received |= behaviour.Call(methodName, args);
            return received;
        }

        /// <summary>Awake and Main, once, for the behaviours of an active object.</summary>
        internal void Wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
            {
                behaviour.awake = true;
                behaviour.Run("Awake");
                behaviour.Run("Main");
            }
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag };
            Transform from = transform, to = copy.transform;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Component component in components.Skip(1))
                copy.components.Add(component.Clone(copy));
            foreach (Transform child in from.children)
                child.gameObject.Copy(to);
            return copy;
        }

        internal override void Remove()
        {
            destroyed = true;
            all.Remove(this);
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Remove();
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public AudioSource audio => GetComponent<AudioSource>();

        public Renderer renderer => GetComponent<Renderer>();

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public Collider collider => GetComponent<Collider>();

        public GUIText guiText => GetComponent<GUIText>();

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public Animation animation => GetComponent<Animation>();

        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        internal override bool IsDestroyed => destroyed || !gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>The first component of the type on this object or an active descendant.</summary>
        public Component GetComponentInChildren(Type type)
        {
            Component found = gameObject.activeInHierarchy ? gameObject.GetComponent(type) : null;
            foreach (Transform child in transform.children)
                found = found ?? child.GetComponentInChildren(type);
            return found;
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            gameObject.SendMessageUpwards(methodName, value, options);
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            gameObject.SendMessageUpwards(methodName, options);
        }

        public void BroadcastMessage(string methodName)
        {
            gameObject.BroadcastMessage(methodName);
        }

        internal virtual Component Clone(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal override void Remove()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal bool awake, started;

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            Host.Step(this, routine);
        }

        /// <summary>Calls the method by name after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }

        /// <summary>
        /// Calls the script's method of that name that takes the arguments, or none of them; a number
        /// passes only where it widens to the parameter's type (an int for a float), else the call
        /// fails with the engine's error. A returned IEnumerator runs as a coroutine.
        /// </summary>
        internal bool Call(string methodName, object[] args)
        {
            MethodInfo method = Find(methodName, args.Length) ?? (args.Length > 0 ? Find(methodName, 0) : null);
            if (method == null)
                return false;
            object[] values = method.GetParameters().Length == 0 ? new object[0] : args;
            object result;
            try
            {
                result = method.Invoke(this, values);
            }
            catch (ArgumentException)
            {
                Console.Error.WriteLine("Failed to call function " + methodName + " of class " + GetType().Name + ": it takes "
                    + method.GetParameters()[0].ParameterType.Name + ", not " + args[0].GetType().Name);
                return true;
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
            if (result is IEnumerator routine)
                StartCoroutine_Auto(routine);
            return true;
        }

        /// <summary>Calls a method as the engine does from its loop: an exception is logged, not thrown.</summary>
        internal void Run(string methodName)
        {
            try
            {
                Call(methodName, new object[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(GetType().Name + "." + methodName + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        MethodInfo Find(string methodName, int count)
        {
            var key = (GetType(), methodName, count);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
                methods[key] = method;
            }
            return method;
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Clone(owner);
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        Transform parentTransform;

        public Vector3 localPosition;

        public Quaternion localRotation = Quaternion.identity;

        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position and rotation; children keep their order.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // Scale plays no part here: Unity multiplies a child's local position by its parents'
            // scale, while this getter and the setter below do not, and localScale is only kept
            // and copied.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public int childCount => children.Count;

        public Transform root => parent == null ? this : parent.root;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList())
                child.parent = null;
        }
    }
}
