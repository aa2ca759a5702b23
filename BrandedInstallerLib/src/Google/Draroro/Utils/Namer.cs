using System;
using System.Linq;

namespace Google.Draroro.Utils
{
    /// <summary>
    /// Type names as they are written in C#: <c>IResolvable&lt;IMetricsRecorder&gt;</c> rather
    /// than <c>IResolvable`1</c>.
    /// </summary>
    public static class Namer
    {
        public static string Name<T>() => Name(typeof(T));

        public static string Name(Type type)
        {
            if (!type.IsGenericType)
            {
                return type.Name;
            }
            var name = type.Name;
            var tick = name.IndexOf('`');
            return (tick < 0 ? name : name.Substring(0, tick))
                + "<" + string.Join(", ", type.GetGenericArguments().Select(Name)) + ">";
        }
    }
}
