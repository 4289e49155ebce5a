// Stand-in for the Java virtual machine behind Mono.Android (see Jni.cs): references, classes, method ids and calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>A Java class: the .NET type that implements it, and the Java names it answers to.</summary>
    public sealed class JavaClass
    {
        internal JavaClass(string name, Type type, bool library)
        {
            Name = name;
            Type = type;
            IsLibrary = library;
            Names = new HashSet<string> { name, "java/lang/Object" };
            foreach (var t in Hierarchy(type))
            {
                string java = library ? JavaVirtualMachine.LibraryName(t) : t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                if (java != null)
                    Names.Add(java);
            }
        }

        public string Name { get; }
        internal Type Type { get; }
        internal bool IsLibrary { get; }
        internal HashSet<string> Names { get; }

        /// <summary>True when an object of this class is an instance of the other class.</summary>
        public bool Is(JavaClass other) => Names.Contains(other.Name);

        static IEnumerable<Type> Hierarchy(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                yield return t;
            foreach (var i in type.GetInterfaces())
                yield return i;
        }

        internal object Allocate() => RuntimeHelpers.GetUninitializedObject(Type);

        internal unsafe void Construct(object target, string signature, IntPtr args)
        {
            var (parameters, _) = JavaVirtualMachine.Parse(signature);
            var values = JavaVirtualMachine.ReadArguments(parameters, args);
            var constructor = Type.GetConstructors().FirstOrDefault(c => JavaVirtualMachine.Fits(c.GetParameters(), values))
                ?? throw new Java.Lang.Exception("NoSuchMethodError: " + Name + ".<init>" + signature);
            constructor.Invoke(target, values);
        }
    }

    public static unsafe class JavaVirtualMachine
    {
        static readonly ConcurrentDictionary<long, object> references = new ConcurrentDictionary<long, object>();
        static readonly ConditionalWeakTable<object, Java.Lang.Object> peers = new ConditionalWeakTable<object, Java.Lang.Object>();
        static readonly ConcurrentDictionary<string, JavaClass> classes = new ConcurrentDictionary<string, JavaClass>();
        static readonly ConcurrentDictionary<Type, bool> ownJavaObjects = new ConcurrentDictionary<Type, bool>();
        static readonly List<(JavaClass type, string name, string signature)> methods = new List<(JavaClass, string, string)>();
        static long lastReference;

        /// <summary>
        /// Local and global references are the same here: a local reference stays in the table
        /// until DeleteRef, where JNI frees it when the native call returns.
        /// </summary>
        public static IntPtr NewLocalRef(object javaObject) => NewGlobalRef(javaObject);

        public static IntPtr NewGlobalRef(object javaObject)
        {
            if (javaObject == null)
                return IntPtr.Zero;
            long reference = Interlocked.Increment(ref lastReference);
            references[reference] = javaObject;
            return (IntPtr)reference;
        }

        public static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            return references.TryGetValue((long)handle, out var javaObject) ? javaObject : throw new InvalidOperationException("JNI reference " + handle + " is not valid");
        }

        public static void DeleteRef(IntPtr handle) => references.TryRemove((long)handle, out _);

        /// <summary>The Java class of that name: a Java library class on the class path, else a registered managed class.</summary>
        public static JavaClass FindClass(string name)
        {
            return classes.GetOrAdd(name, n =>
            {
                string dotted = n.Replace('/', '.');
                for (int end = dotted.LastIndexOf('.'); end > 0; end = dotted.LastIndexOf('.', end - 1))
                {
                    Assembly jar;
                    try
                    {
                        jar = Assembly.Load(new AssemblyName(dotted.Substring(0, end)));
                    }
                    catch (System.IO.IOException)
                    {
                        continue;
                    }
                    var type = jar.GetType(dotted.Replace('$', '+'));
                    if (type != null)
                        return new JavaClass(n, type, true);
                }
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(JavaVirtualMachine).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android")))
                    foreach (var type in assembly.GetTypes())
                        if (type.GetCustomAttribute<RegisterAttribute>(false)?.Name == n)
                            return new JavaClass(n, type, false);
                throw new Java.Lang.Exception("ClassNotFoundException: " + n);
            });
        }

        internal static string LibraryName(Type type)
            => type.Namespace != null && type.Namespace.StartsWith(type.Assembly.GetName().Name) ? type.FullName.Replace('.', '/').Replace('+', '$') : null;

        public static JavaClass ClassOf(object javaObject)
        {
            switch (javaObject)
            {
                case Java.Lang.Object managed:
                    var type = managed.GetType();
                    string registered = type.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                    if (registered != null)
                        return FindClass(registered);
                    string acw = "acw/" + type.FullName.Replace('.', '/').Replace('+', '$');
                    return classes.GetOrAdd(acw, n => new JavaClass(n, type, false));
                default:
                    return FindClass(LibraryName(javaObject.GetType()) ?? throw new InvalidOperationException(javaObject.GetType() + " is not a Java class"));
            }
        }

        /// <summary>
        /// True when objects of the managed type are their own Java objects (a class of the Android stand-in or a managed
        /// class implementing Java interfaces); false for the binding of a Java library class, whose Java object is made by Java.
        /// </summary>
        internal static bool IsOwnJavaObject(Type type)
        {
            return ownJavaObjects.GetOrAdd(type, t =>
            {
                for (; t != null; t = t.BaseType)
                    if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register)
                        return !FindClass(register.Name).IsLibrary;
                return true;
            });
        }

        public static Java.Lang.Object PeerOf(object javaObject)
        {
            if (javaObject is Java.Lang.Object own && IsOwnJavaObject(own.GetType()))
                return own;
            return javaObject != null && peers.TryGetValue(javaObject, out var peer) ? peer : null;
        }

        internal static void SetPeer(object javaObject, Java.Lang.Object peer)
        {
            if (!(javaObject is Java.Lang.Object) || javaObject != peer)
                peers.TryAdd(javaObject, peer);
        }

        internal static void RemovePeer(object javaObject, Java.Lang.Object peer)
        {
            if (javaObject != null && peers.TryGetValue(javaObject, out var current) && current == peer)
                peers.Remove(javaObject);
        }

        internal static IntPtr GetMethodID(JavaClass type, string name, string signature)
        {
            // Constructors are not checked at lookup, so a missing one fails only in NewObject.
            // Each lookup adds a new id, even for the same method, where JNI gives one id per
            // method.
            if (name != "<init>" && !HasMethod(type, name, signature))
                throw new Java.Lang.Exception("NoSuchMethodError: " + type.Name + "." + name + signature);
            lock (methods)
            {
                methods.Add((type, name, signature));
                return (IntPtr)methods.Count;
            }
        }

        static (JavaClass type, string name, string signature) Method(IntPtr id)
        {
            lock (methods)
                return methods[(int)id - 1];
        }

        static bool HasMethod(JavaClass type, string name, string signature)
        {
            if (type.IsLibrary)
                return type.Type.GetMethods().Concat(type.Type.GetInterfaces().SelectMany(i => i.GetMethods()))
                    .Any(m => m.Name == name && m.GetParameters().Length == Parse(signature).parameters.Count);
            return Registered(type.Type, name, signature) != null;
        }

        internal static IntPtr NewObject(IntPtr jclass, IntPtr constructor, IntPtr args)
        {
            var type = (JavaClass)Deref(jclass);
            object target = type.Allocate();
            type.Construct(target, Method(constructor).signature, args);
            return NewLocalRef(target);
        }

        /// <summary>A JNI call: the method that the id names, found again on the object's own class.</summary>
        internal static object CallMethod(IntPtr jobject, IntPtr methodId, IntPtr args)
        {
            var (_, name, signature) = Method(methodId);
            var (parameters, returns) = Parse(signature);
            object result = Call(Deref(jobject), name, signature, ReadArguments(parameters, args));
            return returns[0] == 'L' || returns[0] == '[' ? NewLocalRef(result) : result;
        }

        /// <summary>
        /// Java calling a method on a Java object, whatever implements it: a Java library object directly, a managed
        /// object through the [Register] connector of the Java method it implements.
        /// </summary>
        public static object Call(object target, string name, string signature, params object[] args)
        {
            if (target == null)
                throw new Java.Lang.Exception("NullPointerException: " + name);
            if (target is Java.Lang.Object managed)
                return CallManaged(managed, name, signature, args);
            var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name && Fits(m.GetParameters(), args))
                ?? throw new Java.Lang.Exception("NoSuchMethodError: " + target.GetType() + "." + name + signature);
            return method.Invoke(target, args);
        }

        static object CallManaged(Java.Lang.Object target, string name, string signature, object[] args)
        {
            var register = Registered(target.GetType(), name, signature);
            if (register == null || string.IsNullOrEmpty(register.Connector))
                throw new Java.Lang.Exception("AbstractMethodError: " + target.GetType() + "." + name + signature);
            string[] connector = register.Connector.Split(new[] { ':' }, 2);
            var handlerType = Type.GetType(connector[1].Replace('/', '+'), true);
            var handler = (Delegate)handlerType.GetMethod(connector[0], BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
            var (parameters, returns) = Parse(signature);
            var values = new List<object> { IntPtr.Zero, NewLocalRef(target) };
            for (int i = 0; i < args.Length; i++)
                values.Add(parameters[i][0] == 'L' || parameters[i][0] == '[' ? (object)NewLocalRef(args[i]) : args[i]);
            object result = handler.DynamicInvoke(values.ToArray());
            return returns[0] == 'L' || returns[0] == '[' ? Deref((IntPtr)result) : result;
        }

        /// <summary>The [Register] of the Java method with that name and signature on the type or what it implements.</summary>
        static RegisterAttribute Registered(Type type, string name, string signature)
        {
            var types = new List<Type>();
            for (var t = type; t != null; t = t.BaseType)
                types.Add(t);
            types.AddRange(type.GetInterfaces());
            foreach (var t in types)
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute register && register.Name == name && register.Signature == signature)
                        return register;
            return null;
        }

        /// <summary>Calls the Java method of a binding's Java object when its Java class has one (a bound virtual method).</summary>
        internal static bool TryCallOverride(Java.Lang.Object peer, string name, object[] args, out object result)
        {
            result = null;
            if (IsOwnJavaObject(peer.GetType()) || peer.Handle == IntPtr.Zero)
                return false;
            object target = Deref(peer.Handle);
            var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name && Fits(m.GetParameters(), args));
            if (method == null)
                return false;
            result = method.Invoke(target, args);
            return true;
        }

        internal static bool Fits(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
                return false;
            for (int i = 0; i < args.Length; i++)
                if (args[i] == null ? parameters[i].ParameterType.IsValueType : !parameters[i].ParameterType.IsInstanceOfType(args[i]))
                    return false;
            return true;
        }

        /// <summary>A JNI signature's parameter descriptors and return descriptor.</summary>
        internal static (List<string> parameters, string returns) Parse(string signature)
        {
            var parameters = new List<string>();
            int i = 1;
            while (signature[i] != ')')
            {
                int start = i;
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                parameters.Add(signature.Substring(start, ++i - start));
            }
            return (parameters, signature.Substring(i + 1));
        }

        internal static object[] ReadArguments(List<string> parameters, IntPtr args)
        {
            var values = new object[parameters.Count];
            var jvalues = (JValue*)args;
            for (int i = 0; i < values.Length; i++)
            {
                JValue v = jvalues[i];
                // Only Z, I, J and F are read as primitives; B, C, S and D fall to the default and
                // are read as references, where JNI supports every primitive type.
                switch (parameters[i][0])
                {
                    case 'Z': values[i] = v.z; break;
                    case 'I': values[i] = v.i; break;
                    case 'J': values[i] = v.j; break;
                    case 'F': values[i] = v.f; break;
                    default: values[i] = Deref(v.l); break;
                }
            }
            return values;
        }
    }
}
