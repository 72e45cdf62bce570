// Stand-in for the UnityScript/Boo runtime pieces that the decompiled scripts call: a plain replacement, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        List<object> items = new List<object>();

        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void Push(object value) { items.Add(value); }
        public void push(object value) { items.Add(value); }
        public void RemoveAt(int index) { items.RemoveAt(index); }

        public Array slice(int start, int end)
        {
            var part = new Array();
            part.items.AddRange(items.GetRange(start, end - start));
            return part;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }
        public static void Update(IEnumerator enumerator, object newValue) { }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(float value) { return (int)value; }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// Returns the value unconverted; Boo's runtime converts it to toType.
        /// </summary>
        public static object Coerce(object value, Type toType) { return value; }
    }
}
