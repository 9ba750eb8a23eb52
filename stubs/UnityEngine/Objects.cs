// Stand-in for the Unity 4 engine (UnityEngine.dll): the scene graph. Objects, game objects with their
// components and children, transforms, Instantiate as a deep clone, Destroy, and the loaded scene's
// root objects, which the host (example/) walks to send the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Only the bare name is returned; Unity's ToString adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            GameObject go = copy as GameObject ?? (copy is Component ? ((Component)copy).gameObject : null);
            if (go != null)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return copy;
        }

        /// <summary>
        /// Clones a game object with its children and components, field values included; references
        /// inside the cloned hierarchy point at the clones. The copy is a root of the loaded scene.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null) return original.CloneFields(new Dictionary<Object, Object>());
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // No Awake or OnEnable runs on the clone's scripts here, unlike Unity's Instantiate;
            // only the stub's own OnCloned hook is called on each copied component.
            GameObject copy = source.CloneHierarchy(null, map);
            foreach (Object o in map.Values)
                if (o is Component && !(o is Transform)) o.RemapFields(map);
            copy.name = source.name + "(Clone)";
            return map[original];
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            // Destruction happens at once here, so the object equals null right after the call;
            // Unity delays it until after the current update loop.
            obj.OnDestroyed();
        }

        internal virtual void OnDestroyed() { destroyed = true; }

        internal Object CloneFields(Dictionary<Object, Object> map)
        {
            Object copy = (Object)MemberwiseClone();
            map[this] = copy;
            return copy;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldsByType = new Dictionary<Type, List<FieldInfo>>();

        static List<FieldInfo> FieldsOf(Type type)
        {
            List<FieldInfo> fields;
            if (fieldsByType.TryGetValue(type, out fields)) return fields;
            fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            fieldsByType[type] = fields;
            return fields;
        }

        /// <summary>Points the fields of a clone at the clones of what they referenced; arrays and lists are copied.</summary>
        internal void RemapFields(Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsOf(GetType()))
            {
                object value = f.GetValue(this);
                if (value is Object)
                {
                    Object mapped;
                    if (map.TryGetValue((Object)value, out mapped)) f.SetValue(this, mapped);
                }
                else if (value is Array)
                {
                    Array array = (Array)((Array)value).Clone();
                    for (int i = 0; i < array.Length; i++)
                    {
                        Object element = array.GetValue(i) as Object;
                        Object mapped;
                        if (element != null && map.TryGetValue(element, out mapped)) array.SetValue(mapped, i);
                    }
                    f.SetValue(this, array);
                }
                else if (value is IList && value.GetType().IsGenericType && f.FieldType.IsGenericType)
                {
                    IList list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object element in (IList)value)
                    {
                        Object mapped;
                        list.Add(element is Object && map.TryGetValue((Object)element, out mapped) ? mapped : element);
                    }
                    f.SetValue(this, list);
                }
            }
        }
    }

    /// <summary>The root objects of the loaded scene. Objects outside it (prefabs) get no messages.</summary>
    public static class Scene
    {
        public static readonly List<GameObject> Roots = new List<GameObject>();

        /// <summary>Every object of the scene, parents before children.</summary>
        public static List<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in Roots.ToArray()) root.Collect(all);
            return all;
        }

        /// <summary>Destroys every object of the loaded scene, as loading another scene does.</summary>
        public static void Clear()
        {
            foreach (GameObject root in Roots.ToArray()) Object.Destroy(root);
            Roots.Clear();
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Scene.Roots.Add(this);
        }

        GameObject(bool unregistered) { }

        public Transform transform { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Only the flag changes; Unity also sends OnEnable or OnDisable to the scripts whose
        /// active state changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable is called on the new component, whereas Unity runs them on a
            // new script during AddComponent.
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Transform) transform = (Transform)c;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T) found.Add(c as T);
            return found.ToArray();
        }

        /// <summary>This object's and its active children's components of type T.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            List<GameObject> all = new List<GameObject>();
            Collect(all);
            foreach (GameObject go in all)
                if (go == this || go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }

        internal void Collect(List<GameObject> all)
        {
            if (destroyed) return;
            all.Add(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Collect(all);
        }

        internal List<Component> Components { get { return components; } }

        /// <summary>The first active object of the loaded scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            // The whole string must equal one object's name; Unity treats a name containing a
            // slash as a path down the hierarchy.
            foreach (GameObject go in Scene.AllObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        internal GameObject CloneHierarchy(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(true);
            copy.name = name;
            copy.activeSelf = activeSelf;
            map[this] = copy;
            foreach (Component c in components)
            {
                Component cc;
                if (c is Transform)
                {
                    Transform t = new Transform();
                    t.localPosition = transform.localPosition;
                    t.localRotation = transform.localRotation;
                    t.localScale = transform.localScale;
                    cc = t;
                    map[c] = t;
                }
                else cc = (Component)c.CloneFields(map);
                copy.Attach(cc);
                cc.OnCloned();
            }
            copy.transform.SetParentOnly(parent);
            foreach (Transform child in transform.children) child.gameObject.CloneHierarchy(copy.transform, map);
            return copy;
        }

        internal override void OnDestroyed()
        {
            if (destroyed) return;
            base.OnDestroyed();
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroyed();
            transform.parent = null;
            Scene.Roots.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider collider { get { return gameObject.collider; } }
        public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
        public Camera camera { get { return gameObject.camera; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }

        /// <summary>Called on a clone's component once it is attached.</summary>
        internal virtual void OnCloned() { }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            // Destroying a Transform here flags it and leaves it in the list, so the object's
            // transform then equals null; Unity refuses to destroy a Transform and logs an error
            // instead.
            if (gameObject != null && !(this is Transform)) gameObject.Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// Setting it only stores the flag; Unity also calls OnEnable or OnDisable on a script when
        /// the value changes.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public enum Space { World, Self }

    public sealed class Transform : Component, IEnumerable
    {
        Vector3 localPos = Vector3.zero;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParentOnly(value);
                // World position and rotation are restored after the reparent but localScale is
                // left as it was, so the world scale can change; Unity adjusts the local scale to
                // keep the world scale as well.
                position = p;
                rotation = r;
            }
        }

        internal void SetParentOnly(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            if (gameObject != null && !gameObject.destroyed)
            {
                if (value == null) { if (!Scene.Roots.Contains(gameObject)) Scene.Roots.Add(gameObject); }
                else Scene.Roots.Remove(gameObject);
            }
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x != 0 ? local.x / s.x : 0, s.y != 0 ? local.y / s.y : 0, s.z != 0 ? local.z / s.z : 0);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction, worldUp);
        }


        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

        /// <summary>Rotates by degrees about an axis through a world point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        /// <summary>The engine's obsolete form: rotates in place about a world axis, the angle in radians.</summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }
    }
}
