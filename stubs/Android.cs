// Stand-in for Unity's Android bridge: AndroidJavaObject/AndroidJavaClass forward by name to C# stand-in classes, AndroidJavaProxy back.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object instance;
        readonly Type type;
        readonly string className;

        internal AndroidJavaObject(object instance, Type type, string className)
        {
            this.instance = instance;
            this.type = type;
            this.className = className;
        }

        public void Call(string methodName, params object[] args) => Forward<object>(false, methodName, args);

        public T Call<T>(string methodName, params object[] args) => Forward<T>(false, methodName, args);

        public void CallStatic(string methodName, params object[] args) => Forward<object>(true, methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Forward<T>(true, methodName, args);

        public T GetStatic<T>(string fieldName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo f = type?.GetField(fieldName, flags);
            PropertyInfo p = type?.GetProperty(fieldName, flags);
            Debug.Log("Java: " + className + "." + fieldName + (f == null && p == null ? " (no stand-in)" : ""));
            // A missing field or property likewise gives the default here, whereas Unity throws.
            return Result<T>(f != null ? f.GetValue(null) : p?.GetValue(null));
        }

        T Forward<T>(bool isStatic, string methodName, object[] args)
        {
            args ??= new object[0];
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly
                | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo m = isStatic || instance != null
                ? type?.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                : null;
            Debug.Log("Java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(Format)) + ")" + (m == null ? " (no stand-in)" : ""));
            return m == null ? default : Result<T>(AndroidJavaProxy.Run(m, isStatic ? null : instance, args));
        }

        static T Result<T>(object value)
        {
            if (value == null)
            {
                return default;
            }
            if (typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject))
            {
                value = new AndroidJavaObject(value, value.GetType(), AndroidPlugins.JavaName(value.GetType()));
            }
            return value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        static string Format(object arg)
        {
            return arg == null ? "null"
                : arg is string s ? "\"" + s + "\""
                : arg is AndroidJavaProxy p ? p.javaInterface
                : Convert.ToString(arg, CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// An unknown class name gives a null type, so calls on it only log; Unity's constructor
        /// throws when the Java class cannot be found.
        /// </summary>
        public AndroidJavaClass(string className) : base(null, AndroidPlugins.Find(className), className)
        {
        }
    }

    public class AndroidJavaProxy
    {
        internal readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) => this.javaInterface = javaInterface;

        /// <summary>Java calling the interface: runs this proxy's public C# method of that name.</summary>
        public virtual object Invoke(string methodName, params object[] args)
        {
            args ??= new object[0];
            MethodInfo m = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null)
            {
                Debug.LogError("No such proxy method: " + javaInterface + "." + methodName);
                return null;
            }
            return Run(m, this, args);
        }

        internal static object Run(MethodInfo m, object target, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] converted = args.Select((a, i) => a == null || ps[i].ParameterType.IsInstanceOfType(a) ? a
                : Convert.ChangeType(a, ps[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, converted, null);
        }
    }
}
