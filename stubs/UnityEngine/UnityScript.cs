// Stand-in of Unity's UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang), which scripts converted from
// UnityScript still call: string joining, coercion, and enumerating a list while writing its elements back.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        // The value when it already is of the type, else a conversion, else InvalidCastException.
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
            throw new InvalidCastException($"Cannot coerce {value.GetType()} to {toType}");
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        sealed class ListEnumerator : IEnumerator
        {
            internal readonly IList list;
            internal int index = -1;

            internal ListEnumerator(IList list) { this.list = list; }

            public object Current => list[index];
            public bool MoveNext() => ++index < list.Count;
            public void Reset() => index = -1;
        }

        public static IEnumerator GetEnumerator(object obj) => obj is IList list ? new ListEnumerator(list) : ((IEnumerable)obj).GetEnumerator();

        // Writes the loop variable back into the list being enumerated.
        public static void Update(IEnumerator e, object newValue)
        {
            if (e is ListEnumerator items && !items.list.IsReadOnly) items.list[items.index] = newValue;
        }
    }
}
