// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): deep copies of models.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Threading;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Deep copies of the host's models (the baseline a later edit is compared against).
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// A deep copy of <paramref name="source"/>: its objects and collections are copied
        /// member by member, shared and cyclic references stay shared and cyclic in the copy, and
        /// event subscribers are not carried over. Strings and the framework's UI, threading and
        /// other non-collection objects are shared, not copied.
        /// </summary>
        public static T Copy<T>(this T source)
        {
            return (T)CopyObject(source, new Dictionary<object, object>(ReferenceComparer.Instance));
        }

        #region Copy

        private static object CopyObject(object source, Dictionary<object, object> copies)
        {
            if (source == null)
            {
                return null;
            }
            Type type = source.GetType();
            if (type.IsPrimitive || type.IsEnum || source is string || source is decimal || source is Type || source is Pointer)
            {
                return source;
            }
            if (source is Delegate)
            {
                return null;
            }
            if (!type.IsValueType && copies.TryGetValue(source, out object done))
            {
                return done;
            }
            if (type.IsArray)
            {
                Array array = (Array)source;
                Array arrayCopy = (Array)array.Clone();
                copies[source] = arrayCopy;
                if (!type.GetElementType().IsPrimitive)
                {
                    int[] index = new int[array.Rank];
                    CopyElements(array, arrayCopy, 0, index, copies);
                }
                return arrayCopy;
            }
            if (IsShared(type))
            {
                return source;
            }

            // Value types are copied through their box, so their reference fields are copied too.
            object copy = type.IsValueType ? RuntimeHelpers.GetObjectValue(source) : FormatterServices.GetUninitializedObject(type);
            if (!type.IsValueType)
            {
                copies[source] = copy;
            }
            for (Type level = type; level != null && level != typeof(object); level = level.BaseType)
            {
                foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, CopyObject(field.GetValue(source), copies));
                }
            }
            return copy;
        }

        private static void CopyElements(Array source, Array target, int dimension, int[] index, Dictionary<object, object> copies)
        {
            for (int i = source.GetLowerBound(dimension); i <= source.GetUpperBound(dimension); i++)
            {
                index[dimension] = i;
                if (dimension == source.Rank - 1)
                {
                    target.SetValue(CopyObject(source.GetValue(index), copies), index);
                }
                else
                {
                    CopyElements(source, target, dimension + 1, index, copies);
                }
            }
        }

        /// <summary>
        /// Whether objects of <paramref name="type"/> are shared rather than copied: framework
        /// types other than collections (UI objects, dispatchers, cultures, ...).
        /// </summary>
        private static bool IsShared(Type type)
        {
            if (typeof(DispatcherObject).IsAssignableFrom(type) || typeof(Dispatcher).IsAssignableFrom(type) || typeof(MemberInfo).IsAssignableFrom(type))
            {
                return true;
            }
            string assembly = type.Assembly.GetName().Name;
            bool framework = assembly == "mscorlib" || assembly == "System" || assembly == "System.Core"
                || assembly == "WindowsBase" || assembly == "PresentationCore" || assembly == "PresentationFramework"
                || assembly.StartsWith("System.", StringComparison.Ordinal);
            if (!framework)
            {
                return false;
            }
            string ns = type.Namespace ?? string.Empty;
            bool collection = ns.StartsWith("System.Collections", StringComparison.Ordinal);
            bool plainValue = type.IsValueType && (ns == "System" || collection);
            return !collection && !plainValue;
        }

        #endregion

        /// <summary>
        /// Compares objects by reference.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
