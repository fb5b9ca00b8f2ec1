// Stand-in for the Unity engine (not the real engine): UnityEngine.Object with the engine's null
// semantics, Destroy, Instantiate, FindObjectOfType and DontDestroyOnLoad.
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool destroyPending;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object compares equal to null and converts to false, as the engine's do.
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects.ToList())
            {
                if (!go.activeSelf || go.destroyPending || go.destroyed) continue;
                if (go is T g) return g;
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyPending) return t;
            }
            return null;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)", false);
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and unserialized ones too, and
                // leaves the clone sharing any list or array with the source, unlike Unity, which
                // copies only serialized fields and gives the clone its own copies.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.OnCloned();
                copy.components.Add(clone);
                if (clone is MonoBehaviour mb) Engine.Register(mb);
            }
            copy.SetActive(source.activeSelf);
            if (original is GameObject) return copy as T;
            return copy.components.First(c => c.GetType() == original.GetType()) as T;
        }
    }
}
