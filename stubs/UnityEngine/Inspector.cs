// Stand-in for the Unity editor's Inspector (not rebuilt here): what a scene author does by hand,
// giving each unassigned field of a behaviour an object, and what the engine's serializer does,
// giving strings, arrays, lists and serializable classes an empty value.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Inspector
    {
        /// <summary>Fills the behaviour's unassigned serialized fields; engine objects come as new root objects named after the field.</summary>
        public static T Fill<T>(T behaviour) where T : MonoBehaviour
        {
            for (Type t = behaviour.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
                    {
                        object value = f.GetValue(behaviour);
                        if (value == null || value is Object o && !o) f.SetValue(behaviour, Make(f.FieldType, f.Name));
                    }
            return behaviour;
        }

        static object Make(Type type, string name)
        {
            if (type == typeof(string)) return "";
            if (type == typeof(GameObject)) return new GameObject(name);
            if (typeof(Transform).IsAssignableFrom(type)) return new GameObject(name).transform;
            if (typeof(Component).IsAssignableFrom(type))
                return typeof(MonoBehaviour).IsAssignableFrom(type) && type.Namespace == null ? null : new GameObject(name).AddComponent(type);
            if (typeof(Object).IsAssignableFrom(type)) return Activator.CreateInstance(type);
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (typeof(IList).IsAssignableFrom(type) || type.IsDefined(typeof(SerializableAttribute)) && type.IsClass && type.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(type);
            return null;
        }
    }
}
