// Stand-in for Unity's engine (UnityEngine), not Unity's code: objects, components and the
// hierarchy, plain enough for the game's scripts to run outside Unity. Children add their parent's
// position and angles without being turned by it (no transform matrices).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (!a && !b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>The copy is active: an inactive original serves as a prefab.</summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null, true);

        /// <summary>
        /// Takes effect at once here, removing the object, its components and their routines; Unity
        /// destroys at the end of the current frame, so later code in the same frame still sees the
        /// object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in go.Subtree())
                {
                    Host.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, g));
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    GameObject.all.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                Host.routines.RemoveAll(r => ReferenceEquals(r.owner, c));
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool self = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Deactivating only drops the subtree's routines here; Unity also calls OnDisable on
            // the components that leave the active hierarchy.
            if (self == value) return;
            List<GameObject> tree = Subtree();
            bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
            self = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == was[i]) continue;
                if (was[i]) Host.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, tree[i]));
                else foreach (Component c in tree[i].components.ToArray()) if (tree[i].activeInHierarchy) Host.Wake(c);
            }
        }

        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.children) list.AddRange(child.gameObject.Subtree());
            return list;
        }

        internal GameObject Copy(Transform parent, bool active)
        {
            var copy = new GameObject(name) { tag = tag, self = false };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform))) copy.components.Add(c.CloneTo(copy));
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, child.gameObject.activeSelf);
            copy.SetActive(active);
            return copy;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal Component CloneTo(GameObject owner)
        {
            // MemberwiseClone copies reference fields as they stand, still pointing into the
            // original hierarchy, while Unity's Instantiate points references within the copied
            // hierarchy at the copies.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                // Turning a behaviour off only changes the flag here, with no OnDisable call as in
                // Unity.
                if (on == value) return;
                on = value;
                if (on && gameObject.activeInHierarchy) Host.Wake(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) =>
            Host.routines.Add(new Host.Routine { owner = this, invoke = methodName, wake = Time.time + time, frame = Host.frame });
        public void CancelInvoke(string methodName) => Host.routines.RemoveAll(r => ReferenceEquals(r.owner, this) && r.invoke == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Host.Routine { owner = this, routine = routine };
            Host.routines.Add(r);
            Host.Resume(r);
        }

        public void StopCoroutine(IEnumerator routine) => Host.routines.RemoveAll(r => ReferenceEquals(r.owner, this) && r.routine != null && r.routine == routine);
        public void StopAllCoroutines() => Host.routines.RemoveAll(r => ReferenceEquals(r.owner, this) && r.routine != null);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 localAngles;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public Vector3 localEulerAngles { get => Quaternion.Wrap(localAngles); set => localAngles = value; }

        public Vector3 eulerAngles
        {
            get => Quaternion.Wrap(parent ? parent.eulerAngles + localAngles : localAngles);
            set => localAngles = parent ? value - parent.eulerAngles : value;
        }

        public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

        public Vector3 forward
        {
            get
            {
                Vector3 e = eulerAngles * (MathF.PI / 180);
                return new Vector3(MathF.Sin(e.y) * MathF.Cos(e.x), -MathF.Sin(e.x), MathF.Cos(e.y) * MathF.Cos(e.x));
            }
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            Vector3 p = position, e = eulerAngles;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = p;
            eulerAngles = e;
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public void LookAt(Transform target) => eulerAngles = Quaternion.LookRotation(target.position - position).eulerAngles;
    }
}
