// Stand-in for the Unity engine: the base of all that a scene holds.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object equals null, as in Unity
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            if (aGone || bGone)
            {
                return aGone && bGone;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        // The object and its children leave the scene at once
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.Remove();
            }
            obj.destroyed = true;
        }

        // Copies the object with its children and components; references inside the copy point at the copies
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component component ? component.gameObject : original as GameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(null, copies);
            foreach (Component clone in copies.Values.OfType<Component>())
            {
                for (System.Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object reference && copies.TryGetValue(reference, out Object replacement))
                        {
                            field.SetValue(clone, replacement);
                        }
                    }
                }
            }
            copy.transform.position = position;
            return (T)copies[original];
        }

        // The components of this type on the active objects of the scene
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }
}
