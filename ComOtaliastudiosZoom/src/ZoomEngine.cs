/*
 * Binds the Java zoom engine class and its nested Listener interface for .NET. ZoomEngine is a
 * managed peer that is only built around an existing Java reference. IListenerInvoker wraps a Java
 * Listener object so that managed code can call onIdle and onUpdate on it. Its static n_ methods
 * carry Java calls of those methods to a managed IListener. The Register strings give the Java
 * class, the JNI signatures and the handler getters that the runtime finds by name. Method IDs and
 * callback delegates are cached when first needed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Otaliastudios.Zoom
{
	// Metadata.xml XPath class reference: path="/package/class[@name='ZoomEngine']"
	[Register("com/otaliastudios/zoom/ZoomEngine", DoNotGenerateAcw = true)]
	public sealed class ZoomEngine : global::Java.Lang.Object
	{
		/// <summary>
		/// The peer members are keyed by the JNI class name; class_ref and the threshold properties
		/// read from them.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/otaliastudios/zoom/ZoomEngine", typeof(ZoomEngine));

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The transfer flag says whether this wrapper takes over the JNI reference it is given.
		/// </summary>
		internal ZoomEngine(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/package/interface[@name='ZoomEngine.Listener']"
		[Register("com/otaliastudios/zoom/ZoomEngine$Listener", "", "Com.Otaliastudios.Zoom.ZoomEngine/IListenerInvoker")]
		public interface IListener : IJavaObject, IDisposable
		{

			// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomEngine.Listener']/method[@name='onIdle' and count(parameter)=1 and parameter[1][@type='com.otaliastudios.zoom.ZoomEngine']]"
			[Register("onIdle", "(Lcom/otaliastudios/zoom/ZoomEngine;)V", "GetOnIdle_Lcom_otaliastudios_zoom_ZoomEngine_Handler:Com.Otaliastudios.Zoom.ZoomEngine/IListenerInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			void OnIdle(ZoomEngine p0);

			// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomEngine.Listener']/method[@name='onUpdate' and count(parameter)=2 and parameter[1][@type='com.otaliastudios.zoom.ZoomEngine'] and parameter[2][@type='android.graphics.Matrix']]"
			[Register("onUpdate", "(Lcom/otaliastudios/zoom/ZoomEngine;Landroid/graphics/Matrix;)V", "GetOnUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_Handler:Com.Otaliastudios.Zoom.ZoomEngine/IListenerInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			void OnUpdate(ZoomEngine p0, global::Android.Graphics.Matrix p1);
		}

		/// <summary>
		/// No Java callable wrapper is generated, because this type only wraps Listener objects
		/// that already exist in Java.
		/// </summary>
		[global::Android.Runtime.Register("com/otaliastudios/zoom/ZoomEngine$Listener", DoNotGenerateAcw = true)]
		internal class IListenerInvoker : global::Java.Lang.Object, IListener
		{
			/// <summary>
			/// These members describe the interface itself; Validate uses them for its instance
			/// check.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers("com/otaliastudios/zoom/ZoomEngine$Listener", typeof(IListenerInvoker));

			static IntPtr java_class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				// This reads the instance field class_ref below, which hides the outer static
				// class_ref. It is the concrete class of the wrapped object, not the interface.
				get { return class_ref; }
			}

			protected override System.Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This is a global reference made in the constructor and freed in Dispose; method IDs
			/// are looked up through it.
			/// </summary>
			IntPtr class_ref;

			static IntPtr Validate(IntPtr handle)
			{
				// Validate runs as the argument of the base constructor call, so a handle that is
				// not a Listener throws before any wrapper state exists.
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance(handle), "com.otaliastudios.zoom.ZoomEngine.Listener"));
				return handle;
			}

			protected override void Dispose(bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(this.class_ref);
				// Zeroing the field makes a second Dispose skip the delete.
				this.class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			public IListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current JNI
				// frame. It is promoted to a global reference, and the local one is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
				this.class_ref = JNIEnv.NewGlobalRef(local_ref);
				JNIEnv.DeleteLocalRef(local_ref);
			}

			static Delegate cb_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_;
			IntPtr id_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_;

#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on IListener.OnIdle names this getter. It builds the
			/// native-callable delegate once and hands back the same one afterwards.
			/// </summary>
			static Delegate GetOnIdle_Lcom_otaliastudios_zoom_ZoomEngine_Handler()
			{
				if (cb_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_ == null)
					cb_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIdle_Lcom_otaliastudios_zoom_ZoomEngine_);
				return cb_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_;
			}

			static void n_OnIdle_Lcom_otaliastudios_zoom_ZoomEngine_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both handles are wrapped without taking ownership, since Java keeps the
				// references it passed in.
				IListener __this = global::Java.Lang.Object.GetObject<IListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				ZoomEngine p0 = global::Java.Lang.Object.GetObject<ZoomEngine>(native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnIdle(p0);
			}
#pragma warning restore 0169

			public unsafe void OnIdle(ZoomEngine p0)
			{
				// The ID is resolved once per invoker, against the wrapped object's own class.
				if (id_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_ == IntPtr.Zero)
					id_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_ = JNIEnv.GetMethodID(class_ref, "onIdle", "(Lcom/otaliastudios/zoom/ZoomEngine;)V");
				JValue* __args = stackalloc JValue[1];
				// A null engine is passed to Java as a zero handle.
				__args[0] = new JValue((p0 == null) ? IntPtr.Zero : p0.Handle);
				JNIEnv.CallVoidMethod(Handle, id_onIdle_Lcom_otaliastudios_zoom_ZoomEngine_, __args);
			}

			static Delegate cb_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_;
			IntPtr id_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_;

#pragma warning disable 0169
			static Delegate GetOnUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_Handler()
			{
				if (cb_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_ == null)
					cb_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_OnUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_);
				return cb_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_;
			}

			/// <summary>
			/// This is the Java-to-managed entry for onUpdate. It wraps the listener, the engine
			/// and the matrix, and then calls the managed OnUpdate.
			/// </summary>
			static void n_OnUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IListener __this = global::Java.Lang.Object.GetObject<IListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				ZoomEngine p0 = global::Java.Lang.Object.GetObject<ZoomEngine>(native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Matrix p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix>(native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnUpdate(p0, p1);
			}
#pragma warning restore 0169

			public unsafe void OnUpdate(ZoomEngine p0, global::Android.Graphics.Matrix p1)
			{
				if (id_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_ == IntPtr.Zero)
					id_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID(class_ref, "onUpdate", "(Lcom/otaliastudios/zoom/ZoomEngine;Landroid/graphics/Matrix;)V");
				JValue* __args = stackalloc JValue[2];
				__args[0] = new JValue((p0 == null) ? IntPtr.Zero : p0.Handle);
				// The cast to Java.Lang.Object reaches Handle on the matrix; a null matrix is sent
				// as a zero handle.
				__args[1] = new JValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
				JNIEnv.CallVoidMethod(Handle, id_onUpdate_Lcom_otaliastudios_zoom_ZoomEngine_Landroid_graphics_Matrix_, __args);
			}
		}
	}
}
