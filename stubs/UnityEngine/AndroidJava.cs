// Stand-in for Unity's JNI bridge: AndroidJavaObject / AndroidJavaClass resolve a Java class name to
// the stand-in class in this assembly that carries [JavaClass(name)], and call it by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        static Dictionary<string, Type> classes;
        readonly Type type;
        readonly object obj;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = Resolve(className);
            var c = type.GetConstructors().FirstOrDefault(k => k.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException($"java.lang.NoSuchMethodError: no constructor of {className} takes {args.Length} arguments");
            obj = c.Invoke(Args(c, args));
        }
        internal AndroidJavaObject(string className, bool noInstance) { type = Resolve(className); }
        AndroidJavaObject(object o) { obj = o; type = o.GetType(); }

        static Type Resolve(string name)
        {
            classes ??= typeof(AndroidJavaObject).Assembly.GetTypes()
                .SelectMany(t => t.GetCustomAttributes<JavaClassAttribute>().Select(a => (a.Name, t)))
                .ToDictionary(p => p.Name, p => p.t);
            return classes.TryGetValue(name, out var t) ? t : throw new AndroidJavaException("java.lang.ClassNotFoundException: " + name);
        }

        static object[] Args(MethodBase m, object[] args) => m.GetParameters().Select((p, i) =>
        {
            var a = args[i] is AndroidJavaObject j ? j.obj : args[i];
            return a == null || p.ParameterType.IsInstanceOfType(a) ? a : Convert.ChangeType(a, p.ParameterType);
        }).ToArray();

        object Invoke(string name, object[] args, bool isStatic)
        {
            // The method is picked by name and argument count alone, the first match winning.
            // Arguments are converted to its C# parameter types. Unity instead builds a JNI
            // signature from the argument types.
            var m = type.GetMethods(BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
                ?? throw new AndroidJavaException($"java.lang.NoSuchMethodError: {type.Name}.{name} with {args.Length} arguments");
            try { return m.Invoke(isStatic ? null : obj, Args(m, args)); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static T Result<T>(object r) =>
            typeof(T) == typeof(AndroidJavaObject) && r != null && !(r is AndroidJavaObject) ? (T)(object)new AndroidJavaObject(r)
            : r == null ? default : r is T t ? t : (T)Convert.ChangeType(r, typeof(T));

        public void Call(string methodName, params object[] args) => Invoke(methodName, args, false);
        public T Call<T>(string methodName, params object[] args) => Result<T>(Invoke(methodName, args, false));
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args, true);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Invoke(methodName, args, true));

        public T GetStatic<T>(string fieldName)
        {
            var f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            var p = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (f == null && p == null) throw new AndroidJavaException($"java.lang.NoSuchFieldError: {type.Name}.{fieldName}");
            return Result<T>(f != null ? f.GetValue(null) : p.GetValue(null));
        }

        public override string ToString() => obj?.ToString() ?? type.Name;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
