/*
 * Wraps .NET reflection to test an object's runtime type by a type name, list its public
 * properties sorted by name, read or write a property by name, and read a field by name. Lookups
 * by name share one binding mask covering instance and static, public and non-public members. A
 * missing member yields null or does nothing rather than throwing. obj must be non-null, since
 * every method calls obj.GetType().
 */
using System;
using System.Reflection;

namespace CoreUtilities {
    /// <summary>
    /// This class reflects object properties.
    /// </summary>
    public static class Reflection {
        // variables
        private static BindingFlags flags =
            BindingFlags.Instance |
            BindingFlags.Static |
            BindingFlags.Public |
            BindingFlags.NonPublic;
        // functions
        public static bool IsType(
            object obj,
            string type) {
            // The flags make lookup case-insensitive and throw when the name cannot be resolved.
            Type checkType = Type.GetType(
                type,
                true,
                true);
            // Matches the exact type or any base class; interfaces are not matched by
            // IsSubclassOf.
            return (checkType == obj.GetType() ||
                    obj.GetType().IsSubclassOf(checkType));
        }
        public static PropertyInfo[] GetPropertyNames(
            object obj) {
            PropertyInfo[] properties;
            Type type = obj.GetType();
            // Without flags this returns only public members, unlike the lookups below.
            properties = type.GetProperties();
            Array.Sort(
                properties,
                delegate(
                    PropertyInfo propertyInfo1,
                    PropertyInfo propertyInfo2) {
                    // Culture-sensitive name order, so "Age" comes before "Name".
                    return propertyInfo1.Name.CompareTo(propertyInfo2.Name);
                });
            return properties;
        }
        public static object GetProperty(
            object obj,
            string propertyName) {
            Type type = obj.GetType();
            PropertyInfo propertyInfo = type.GetProperty(
                propertyName,
                flags);
            if (propertyInfo == null) {
                return null;
            }
            // An empty index array suits only non-indexed properties.
            return propertyInfo.GetValue(
                obj,
                new object[0]);
        }
        public static void SetProperty(
            object obj,
            object value,
            string propertyName) {
            Type type = obj.GetType();
            PropertyInfo propertyInfo = type.GetProperty(
                propertyName,
                flags);
            if (propertyInfo == null) {
                return;
            }
            propertyInfo.SetValue(
                obj,
                value,
                null);
        }
        public static object GetField(
            object obj,
            string fieldName) {
            Type type = obj.GetType();
            FieldInfo fieldInfo = type.GetField(
                fieldName,
                flags);
            // Null is returned both for a missing field and for a field holding null.
            if (fieldInfo != null) {
                return fieldInfo.GetValue(obj);
            }
            return null;
        }
    }
}
