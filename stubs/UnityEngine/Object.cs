// Stand-in for Unity's Object, ScriptableObject and the script attributes, written for this game:
// destroyed objects compare equal to null, Destroy takes effect at the end of the frame, and
// Instantiate copies a whole hierarchy with references into the copy remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string m_Name = string.Empty;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Here two distinct destroyed objects compare equal. Unity compares two non-null
        /// references by instance ID, so they stay unequal, and a destroyed object equals only
        /// null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            return IsNull(a) && IsNull(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        internal static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Does nothing in this stub. Unity keeps the target's root object alive when another scene
        /// is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.SceneComponents().Where(type.IsInstanceOfType).ToList();
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++)
            {
                result.SetValue(found[i], i);
            }
            return (Object[])result;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent);
        }
    }

    public class ScriptableObject : Object
    {
    }

    /// <summary>
    /// Copies hierarchies as Instantiate does: each component is made fresh, then its serialized
    /// fields are copied, with references into the copied hierarchy pointing at the copies.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Anything that is neither a GameObject nor a Component, such as a ScriptableObject,
            // comes back as the very same instance here. Unity's Instantiate returns a new copy of
            // such an object.
            if (!(original is GameObject) && !(original is Component))
            {
                return original;
            }
            GameObject source = original is GameObject go ? go : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            copy.name = source.name + "(Clone)";
            if (parent != null)
            {
                copy.transform.AttachTo(parent);
            }
            else
            {
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
                copy.transform.AttachTo(null);
            }
            SetConstructing(copy, false);
            if (copy.activeInHierarchy)
            {
                Engine.Wake(copy);
            }
            return map[original];
        }

        private static bool IsNull(Object o)
        {
            return Object.IsNull(o);
        }

        private static void SetConstructing(GameObject go, bool value)
        {
            go.constructing = value;
            foreach (Transform child in go.transform.children)
            {
                SetConstructing(child.gameObject, value);
            }
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform, true);
            copy.activeSelf = source.activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                var fresh = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.AttachComponent(fresh);
                map[component] = fresh;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        internal static bool IsSerialized(FieldInfo field)
        {
            if (field.IsStatic || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                return false;
            }
            return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
        }

        private static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field))
                    {
                        continue;
                    }
                    object value = field.GetValue(source);
                    if (CopyValue(value, field.FieldType, map, depth, out object copied))
                    {
                        field.SetValue(target, copied);
                    }
                }
            }
        }

        private static bool CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth, out object copied)
        {
            copied = value;
            if (value == null)
            {
                return !type.IsValueType;
            }
            if (value is Object obj)
            {
                if (map.TryGetValue(obj, out Object mapped))
                {
                    copied = mapped;
                }
                return true;
            }
            Type valueType = value.GetType();
            if (valueType.IsValueType || value is string)
            {
                return true;
            }
            if (depth > 8)
            {
                return false;
            }
            if (value is Array array)
            {
                Type element = valueType.GetElementType();
                Array result = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    if (CopyValue(array.GetValue(i), element, map, depth + 1, out object item))
                    {
                        result.SetValue(item, i);
                    }
                }
                copied = result;
                return true;
            }
            if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = valueType.GetGenericArguments()[0];
                var result = (IList)Activator.CreateInstance(valueType);
                foreach (object item in (IList)value)
                {
                    CopyValue(item, element, map, depth + 1, out object itemCopy);
                    result.Add(itemCopy);
                }
                copied = result;
                return true;
            }
            if (valueType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(valueType)
                && (valueType.Namespace == null || !valueType.Namespace.StartsWith("System")))
            {
                object result = valueType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(valueType, true)
                    : RuntimeHelpers.GetUninitializedObject(valueType);
                CopyFields(value, result, valueType, map, depth + 1);
                copied = result;
                return true;
            }
            return false;
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }
    }

    public sealed class ContextMenu : Attribute
    {
        /// <summary>
        /// The item name is ignored in this stub. Unity's ContextMenu keeps it in its menuItem
        /// field.
        /// </summary>
        public ContextMenu(string itemName)
        {
        }
    }

    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
