// Stand-in for Mono.Android's Java runtime (Java.Interop and Android.Runtime): there is no JVM here, so Java objects
// are .NET objects. A Java class is either a class of a Java library replacement (a .NET type whose namespace and name
// are the Java package and class, in an assembly named after the package, as a jar on the class path) or a managed
// class of this stand-in registered with [Register]; an object of the latter is its own Java object. Handles are JNI
// references to Java objects, calls go through method names and JNI signatures, and Java calls a managed implementation
// of a Java interface through the [Register] connectors of its binding.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>One JNI argument or return value.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal IntPtr l;

        public JValue(bool value) : this() => z = value;
        public JValue(int value) : this() => i = value;
        public JValue(long value) : this() => j = value;
        public JValue(float value) : this() => f = value;
        public JValue(IntPtr value) : this() => l = value;
        public JValue(IJavaObject value) : this() => l = value == null ? IntPtr.Zero : value.Handle;
    }

    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>The delegate that Java calls for a managed method; here Java calls it directly.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>The JNI functions that bindings call.</summary>
    public static unsafe class JNIEnv
    {
        public static IntPtr FindClass(string classname) => Java.Interop.JavaVirtualMachine.NewGlobalRef(Java.Interop.JavaVirtualMachine.FindClass(classname));

        public static IntPtr GetObjectClass(IntPtr jobject) => Java.Interop.JavaVirtualMachine.NewLocalRef(Java.Interop.JavaVirtualMachine.ClassOf(Java.Interop.JavaVirtualMachine.Deref(jobject)));

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
            => Java.Interop.JavaVirtualMachine.ClassOf(Java.Interop.JavaVirtualMachine.Deref(obj)).Is((Java.Interop.JavaClass)Java.Interop.JavaVirtualMachine.Deref(clazz));

        public static string GetClassNameFromInstance(IntPtr jobject) => Java.Interop.JavaVirtualMachine.ClassOf(Java.Interop.JavaVirtualMachine.Deref(jobject)).Name.Replace('/', '.');

        public static IntPtr NewGlobalRef(IntPtr jobject) => Java.Interop.JavaVirtualMachine.NewGlobalRef(Java.Interop.JavaVirtualMachine.Deref(jobject));

        public static void DeleteGlobalRef(IntPtr jobject) => Java.Interop.JavaVirtualMachine.DeleteRef(jobject);

        public static void DeleteLocalRef(IntPtr jobject) => Java.Interop.JavaVirtualMachine.DeleteRef(jobject);

        /// <summary>A method id: the method of the class with that name and signature ("&lt;init&gt;" for a constructor).</summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
            => Java.Interop.JavaVirtualMachine.GetMethodID((Java.Interop.JavaClass)Java.Interop.JavaVirtualMachine.Deref(kls), name, signature);

        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            fixed (JValue* args = parms)
                return Java.Interop.JavaVirtualMachine.NewObject(jclass, jmethod, (IntPtr)args);
        }

        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => (float)Java.Interop.JavaVirtualMachine.CallMethod(jobject, jmethod, IntPtr.Zero);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Java.Interop.JavaVirtualMachine.CallMethod(jobject, jmethod, IntPtr.Zero);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Java.Interop.JavaVirtualMachine.CallMethod(jobject, jmethod, (IntPtr)parms);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
        {
            fixed (JValue* args = parms)
                Java.Interop.JavaVirtualMachine.CallMethod(jobject, jmethod, (IntPtr)args);
        }
    }
}

namespace Java.Interop
{
    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    /// <summary>One JNI argument, as the generated bindings pass them.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal JValue value;

        public JniArgumentValue(bool value) => this.value = new JValue(value);
        public JniArgumentValue(int value) => this.value = new JValue(value);
        public JniArgumentValue(long value) => this.value = new JValue(value);
        public JniArgumentValue(float value) => this.value = new JValue(value);
        public JniArgumentValue(IntPtr value) => this.value = new JValue(value);
    }

    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Class = JavaVirtualMachine.FindClass(name);
            PeerReference = new JniObjectReference(JavaVirtualMachine.NewGlobalRef(Class));
        }

        internal JavaClass Class { get; }
        public JniObjectReference PeerReference { get; }
    }

    /// <summary>The Java class of a binding and the calls its members make.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
        }

        JniType jniPeerType;

        public string JniPeerTypeName { get; }
        public JniType JniPeerType => jniPeerType ?? (jniPeerType = new JniType(JniPeerTypeName));
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
    }

    public sealed unsafe class JniInstanceMethods
    {
        readonly JniPeerMembers members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        /// <summary>Allocates the Java object of the binding's class without running its constructor.</summary>
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            if (declaringType != members.ManagedPeerType)
                throw new NotSupportedException("No Java class is generated for " + declaringType);
            return new JniObjectReference(JavaVirtualMachine.NewLocalRef(members.JniPeerType.Class.Allocate()));
        }

        /// <summary>Runs the Java constructor with that signature on the object that StartCreateInstance allocated.</summary>
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
            object target = JavaVirtualMachine.Deref(self.PeerReference.Handle);
            members.JniPeerType.Class.Construct(target, constructorSignature, (IntPtr)parameters);
        }

        public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => new JniObjectReference((IntPtr)Invoke(encodedMember, self, parameters));

        public float InvokeAbstractSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => (float)Invoke(encodedMember, self, parameters);

        public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => Invoke(encodedMember, self, parameters);

        public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => Invoke(encodedMember, self, parameters);

        object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            int dot = encodedMember.IndexOf('.');
            var method = JavaVirtualMachine.GetMethodID(members.JniPeerType.Class, encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
            return JavaVirtualMachine.CallMethod(self.PeerReference.Handle, method, (IntPtr)parameters);
        }
    }
}
