// Stand-in for the Unity engine's UI controls and for the UnityScript and Boo runtime helpers that
// the scripts name (no registry serves Boo.Lang); called members only.
using System;
using System.Collections;

namespace UnityEngine.UI
{
    public class Slider : Behaviour { public float value; }

    public class Toggle : Behaviour { public bool isOn; }

    public class Text : Behaviour { public string text; }

    public class Scrollbar : Behaviour { public float size; }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(float value) { return (int)value; }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }

        // Writes a changed value type back into the collection; transforms need nothing.
        public static void Update(IEnumerator enumerator, object current) { }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        }
    }
}

namespace Boo.Lang.Runtime.DynamicDispatching
{
    // Only named by shiphealth's using directives.
    internal static class Dispatch { }
}
