// Stand-in for Java.Lang.Object and Java's exceptions in Mono.Android: a managed peer of a Java object (see Jni.cs).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers members = new XAPeerMembers("java/lang/Object", typeof(Object));
        IntPtr handle;

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        /// <summary>
        /// The JNI reference to the Java object: the object itself for a class of the Android stand-in or a managed
        /// class implementing Java interfaces, else the object that the binding's constructor made in Java.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero && JavaVirtualMachine.IsOwnJavaObject(GetType()))
                    handle = JavaVirtualMachine.NewGlobalRef(this);
                return handle;
            }
        }

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => members;

        protected virtual IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => typeof(Object);

        /// <summary>Makes this the peer of the Java object that the reference names, taking over the reference as transfer says.</summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return;
            object javaObject = JavaVirtualMachine.Deref(value);
            handle = transfer == JniHandleOwnership.TransferGlobalRef ? value : JavaVirtualMachine.NewGlobalRef(javaObject);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVirtualMachine.DeleteRef(value);
            JavaVirtualMachine.SetPeer(javaObject, this);
        }

        /// <summary>
        /// The managed peer of a Java object: the existing peer when it is a T, else for an interface the invoker that its
        /// [Register] names, else a new peer of class T.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            if (JavaVirtualMachine.PeerOf(JavaVirtualMachine.Deref(handle)) is T peer)
            {
                if (transfer != JniHandleOwnership.DoNotTransfer)
                    JavaVirtualMachine.DeleteRef(handle);
                return peer;
            }
            var type = typeof(T);
            if (type.IsInterface)
            {
                var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute));
                type = type.Assembly.GetType(register.Connector.Replace('/', '+'), true);
            }
            try
            {
                return (T)Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                    null, new object[] { handle, transfer }, null);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
                throw;
            }
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle == IntPtr.Zero)
                return;
            if (!JavaVirtualMachine.IsOwnJavaObject(GetType()))
                JavaVirtualMachine.RemovePeer(JavaVirtualMachine.Deref(handle), this);
            JavaVirtualMachine.DeleteRef(handle);
            handle = IntPtr.Zero;
        }

        /// <summary>Java's toString of the Java object.</summary>
        public override string ToString()
        {
            object javaObject = handle == IntPtr.Zero ? this : JavaVirtualMachine.Deref(handle);
            return javaObject == this ? base.ToString() : javaObject.ToString();
        }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable(string message, Throwable cause) : base(message, cause)
        {
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }

        public Throwable Cause => InnerException as Throwable;

        public override string ToString() => GetType().Name + ": " + Message + (Cause != null ? " (caused by " + Cause.Message + ")" : "");
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message, null)
        {
        }

        public Exception(string message, Throwable cause) : base(message, cause)
        {
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
