// Stand-in only (not part of Unity): names the Java class that a C# stand-in in stubs/ plays,
// so that AndroidJavaObject / AndroidJavaClass can resolve "com.x.Main" to it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
