// Stand-in for Java.Lang.Object and Java's exceptions in Mono.Android.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public IntPtr Handle { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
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
