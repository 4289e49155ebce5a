/*
 * Wraps a Java object that implements com.otaliastudios.zoom.ZoomApi so managed code can drive it
 * through the IZoomApi interface. It also supplies static callbacks that route calls arriving from
 * Java to a managed IZoomApi. The constructor checks the incoming handle against the ZoomApi type,
 * then keeps the instance's runtime Java class as a global reference in class_ref. Each property
 * and method looks up its JNI method ID on class_ref the first time it runs and caches it in a
 * per-instance field. It then packs any arguments into a stack-allocated JValue array and
 * dispatches through JNIEnv. Dispose releases class_ref before handing off to the base disposal.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Otaliastudios.Zoom {
	/// <summary>
	/// Binds this managed type to the Java name com/otaliastudios/zoom/ZoomApi.
	/// DoNotGenerateAcw=true means no Java-side wrapper class is produced for it, because it only
	/// wraps Java instances that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/otaliastudios/zoom/ZoomApi", DoNotGenerateAcw=true)]
	internal class IZoomApiInvoker : global::Java.Lang.Object, global::Com.Otaliastudios.Zoom.IZoomApi {
		/// <summary>
		/// Shared descriptor for the ZoomApi Java type, mapped to this invoker type. It feeds both
		/// java_class_ref and ThresholdType, and all instances use the same one.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/otaliastudios/zoom/ZoomApi", typeof (global::Com.Otaliastudios.Zoom.IZoomApiInvoker));

		/// <summary>
		/// Handle of the ZoomApi type itself. In this class only Validate reads it, for the
		/// instance check. Member lookups go through class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared _members descriptor rather than building one for each instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete Java class captured in the constructor, not the ZoomApi interface
		/// type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed peer type recorded in _members, which is IZoomApiInvoker as given when
		/// _members was built.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime Java class. It is set once in the
		/// constructor and released and zeroed in Dispose. Every method ID below is looked up
		/// against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed IZoomApi for a raw handle. transfer tells the runtime whether the
		/// caller's JNI reference is taken over, copied or left alone.
		/// </summary>
		public static global::Com.Otaliastudios.Zoom.IZoomApi GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle whose object is not a
		/// ZoomApi is rejected before the base peer is built. The InvalidCastException message
		/// names the object's actual Java class. A valid handle is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.otaliastudios.zoom.ZoomApi"));
			return handle;
		}

		/// <summary>
		/// The zero check and the reset mean a repeated Dispose skips DeleteGlobalRef instead of
		/// deleting the same reference twice. The base disposal runs last and handles the object's
		/// own handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IZoomApiInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields the object's concrete class, which can be any class
			// implementing ZoomApi. Method IDs depend on it, which is why they are cached per
			// instance rather than statically.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A local reference is valid only for the current JNI frame, so it is promoted to a
			// global one before being stored. The local copy is then deleted so local references
			// do not pile up.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The callback delegate is static because it does not depend on any instance. The method
		/// ID beside it is per instance because it is resolved against that instance's class_ref.
		/// </summary>
		static Delegate cb_getPanX;
		IntPtr id_getPanX;

#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for n_GetPanX on the first request and returns the cached
		/// one afterwards. The Func shape matches the JNI environment pointer, the target object
		/// and a float result.
		/// </summary>
		static Delegate GetGetPanXHandler ()
		{
			if (cb_getPanX == null)
				cb_getPanX = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPanX);
			return cb_getPanX;
		}

		/// <summary>
		/// Entry point for a call arriving from Java. It resolves the managed IZoomApi behind
		/// native__this without taking ownership of the handle (DoNotTransfer) and returns that
		/// object's PanX.
		/// </summary>
		static float n_GetPanX (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PanX;
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature "()F" means no arguments and a float result. The first read looks up
		/// getPanX on class_ref; later reads on the same instance reuse the cached ID.
		/// </summary>
		public unsafe float PanX {
			get {
				if (id_getPanX == IntPtr.Zero)
					id_getPanX = JNIEnv.GetMethodID (class_ref, "getPanX", "()F");
				// CallFloatMethod returns the Java float directly, so no conversion or boxing
				// happens on the way back.
				return JNIEnv.CallFloatMethod (Handle, id_getPanX);
			}
		}

		static Delegate cb_getPanY;
		IntPtr id_getPanY;

#pragma warning disable 0169
		static Delegate GetGetPanYHandler ()
		{
			if (cb_getPanY == null)
				cb_getPanY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPanY);
			return cb_getPanY;
		}

		/// <summary>
		/// Same routing as n_GetPanX, returning the managed object's PanY to the Java caller.
		/// </summary>
		static float n_GetPanY (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PanY;
		}
#pragma warning restore 0169

		/// <summary>
		/// Mirrors PanX. The first read resolves getPanY with "()F", and the value comes straight
		/// from the Java object on each read without caching.
		/// </summary>
		public unsafe float PanY {
			get {
				if (id_getPanY == IntPtr.Zero)
					id_getPanY = JNIEnv.GetMethodID (class_ref, "getPanY", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getPanY);
			}
		}

		static Delegate cb_getRealZoom;
		IntPtr id_getRealZoom;

#pragma warning disable 0169
		static Delegate GetGetRealZoomHandler ()
		{
			if (cb_getRealZoom == null)
				cb_getRealZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRealZoom);
			return cb_getRealZoom;
		}

		/// <summary>
		/// Hands the managed RealZoom value back to Java. The handle is borrowed, not owned, so
		/// nothing is released here.
		/// </summary>
		static float n_GetRealZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RealZoom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads getRealZoom. It and Zoom are separate Java calls with separate cached IDs, so each
		/// returns whatever the Java object reports for that getter.
		/// </summary>
		public unsafe float RealZoom {
			get {
				if (id_getRealZoom == IntPtr.Zero)
					id_getRealZoom = JNIEnv.GetMethodID (class_ref, "getRealZoom", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getRealZoom);
			}
		}

		static Delegate cb_getZoom;
		IntPtr id_getZoom;

#pragma warning disable 0169
		static Delegate GetGetZoomHandler ()
		{
			if (cb_getZoom == null)
				cb_getZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetZoom);
			return cb_getZoom;
		}

		/// <summary>
		/// Forwards to the managed Zoom getter for a call that starts on the Java side.
		/// </summary>
		static float n_GetZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Zoom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a fresh JNI call. Only the method ID is cached, never the returned
		/// value.
		/// </summary>
		public unsafe float Zoom {
			get {
				if (id_getZoom == IntPtr.Zero)
					id_getZoom = JNIEnv.GetMethodID (class_ref, "getZoom", "()F");
				return JNIEnv.CallFloatMethod (Handle, id_getZoom);
			}
		}

		static Delegate cb_moveTo_FFFZ;
		IntPtr id_moveTo_FFFZ;

#pragma warning disable 0169
		static Delegate GetMoveTo_FFFZHandler ()
		{
			if (cb_moveTo_FFFZ == null)
				cb_moveTo_FFFZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, bool>) n_MoveTo_FFFZ);
			return cb_moveTo_FFFZ;
		}

		/// <summary>
		/// Passes the four primitive arguments unchanged and in order to the managed MoveTo.
		/// Nothing is returned to Java.
		/// </summary>
		static void n_MoveTo_FFFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, bool p3)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MoveTo (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FFFZ)V" is three floats, then a boolean, with a void result. The four slots must
		/// follow that order: p0, p1 and p2 as floats in slots 0 to 2, and p3 as a boolean in slot
		/// 3. Reordering slots or changing a type without changing the signature would hand
		/// mismatched values to Java.
		/// </summary>
		public unsafe void MoveTo (float p0, float p1, float p2, bool p3)
		{
			if (id_moveTo_FFFZ == IntPtr.Zero)
				id_moveTo_FFFZ = JNIEnv.GetMethodID (class_ref, "moveTo", "(FFFZ)V");
			// stackalloc places the argument block on this call's stack, so it needs no freeing.
			// It is valid only until the method returns, which is long enough because
			// CallVoidMethod is synchronous.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// The ID was resolved on the instance's own class, so the call dispatches to that
			// class's moveTo.
			JNIEnv.CallVoidMethod (Handle, id_moveTo_FFFZ, __args);
		}

		static Delegate cb_panBy_FFZ;
		IntPtr id_panBy_FFZ;

#pragma warning disable 0169
		static Delegate GetPanBy_FFZHandler ()
		{
			if (cb_panBy_FFZ == null)
				cb_panBy_FFZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, bool>) n_PanBy_FFZ);
			return cb_panBy_FFZ;
		}

		/// <summary>
		/// Forwards both offsets and the flag unchanged to the managed PanBy.
		/// </summary>
		static void n_PanBy_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PanBy (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FFZ)V" is two floats, then a boolean, so three slots are filled in that order.
		/// </summary>
		public unsafe void PanBy (float p0, float p1, bool p2)
		{
			if (id_panBy_FFZ == IntPtr.Zero)
				id_panBy_FFZ = JNIEnv.GetMethodID (class_ref, "panBy", "(FFZ)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_panBy_FFZ, __args);
		}

		static Delegate cb_panTo_FFZ;
		IntPtr id_panTo_FFZ;

#pragma warning disable 0169
		static Delegate GetPanTo_FFZHandler ()
		{
			if (cb_panTo_FFZ == null)
				cb_panTo_FFZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, bool>) n_PanTo_FFZ);
			return cb_panTo_FFZ;
		}

		/// <summary>
		/// Same shape as n_PanBy_FFZ but routed to the managed PanTo.
		/// </summary>
		static void n_PanTo_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PanTo (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Shares its signature with PanBy but names a different Java method. Each keeps its own
		/// cached ID, so one lookup never stands in for the other.
		/// </summary>
		public unsafe void PanTo (float p0, float p1, bool p2)
		{
			if (id_panTo_FFZ == IntPtr.Zero)
				id_panTo_FFZ = JNIEnv.GetMethodID (class_ref, "panTo", "(FFZ)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod (Handle, id_panTo_FFZ, __args);
		}

		static Delegate cb_realZoomTo_FZ;
		IntPtr id_realZoomTo_FZ;

#pragma warning disable 0169
		static Delegate GetRealZoomTo_FZHandler ()
		{
			if (cb_realZoomTo_FZ == null)
				cb_realZoomTo_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_RealZoomTo_FZ);
			return cb_realZoomTo_FZ;
		}

		/// <summary>
		/// Forwards the float and the boolean unchanged to the managed RealZoomTo.
		/// </summary>
		static void n_RealZoomTo_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RealZoomTo (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FZ)V" is one float, then a boolean, so two slots: p0 in slot 0 and p1 in slot 1.
		/// </summary>
		public unsafe void RealZoomTo (float p0, bool p1)
		{
			if (id_realZoomTo_FZ == IntPtr.Zero)
				id_realZoomTo_FZ = JNIEnv.GetMethodID (class_ref, "realZoomTo", "(FZ)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_realZoomTo_FZ, __args);
		}

		static Delegate cb_setAnimationDuration_J;
		IntPtr id_setAnimationDuration_J;

#pragma warning disable 0169
		static Delegate GetSetAnimationDuration_JHandler ()
		{
			if (cb_setAnimationDuration_J == null)
				cb_setAnimationDuration_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetAnimationDuration_J);
			return cb_setAnimationDuration_J;
		}

		/// <summary>
		/// The 64-bit long arrives as a C# long and is forwarded without narrowing.
		/// </summary>
		static void n_SetAnimationDuration_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAnimationDuration (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// J is the JNI code for a 64-bit long, matching the C# long p0. A single slot carries it.
		/// </summary>
		public unsafe void SetAnimationDuration (long p0)
		{
			if (id_setAnimationDuration_J == IntPtr.Zero)
				id_setAnimationDuration_J = JNIEnv.GetMethodID (class_ref, "setAnimationDuration", "(J)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setAnimationDuration_J, __args);
		}

		static Delegate cb_setHorizontalPanEnabled_Z;
		IntPtr id_setHorizontalPanEnabled_Z;

#pragma warning disable 0169
		static Delegate GetSetHorizontalPanEnabled_ZHandler ()
		{
			if (cb_setHorizontalPanEnabled_Z == null)
				cb_setHorizontalPanEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetHorizontalPanEnabled_Z);
			return cb_setHorizontalPanEnabled_Z;
		}

		/// <summary>
		/// Forwards the boolean unchanged to the managed SetHorizontalPanEnabled.
		/// </summary>
		static void n_SetHorizontalPanEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetHorizontalPanEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(Z)V" takes one boolean. This flag is separate from the one set by
		/// SetVerticalPanEnabled.
		/// </summary>
		public unsafe void SetHorizontalPanEnabled (bool p0)
		{
			if (id_setHorizontalPanEnabled_Z == IntPtr.Zero)
				id_setHorizontalPanEnabled_Z = JNIEnv.GetMethodID (class_ref, "setHorizontalPanEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setHorizontalPanEnabled_Z, __args);
		}

		static Delegate cb_setMaxZoom_FI;
		IntPtr id_setMaxZoom_FI;

#pragma warning disable 0169
		static Delegate GetSetMaxZoom_FIHandler ()
		{
			if (cb_setMaxZoom_FI == null)
				cb_setMaxZoom_FI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, int>) n_SetMaxZoom_FI);
			return cb_setMaxZoom_FI;
		}

		/// <summary>
		/// Forwards the float and the int unchanged to the managed SetMaxZoom.
		/// </summary>
		static void n_SetMaxZoom_FI (IntPtr jnienv, IntPtr native__this, float p0, int p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMaxZoom (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FI)V" is a float followed by an int: p0 goes in slot 0 and p1 in slot 1. The int is
		/// passed through as-is, and any meaning it has is decided by the Java side.
		/// </summary>
		public unsafe void SetMaxZoom (float p0, int p1)
		{
			if (id_setMaxZoom_FI == IntPtr.Zero)
				id_setMaxZoom_FI = JNIEnv.GetMethodID (class_ref, "setMaxZoom", "(FI)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setMaxZoom_FI, __args);
		}

		static Delegate cb_setMinZoom_FI;
		IntPtr id_setMinZoom_FI;

#pragma warning disable 0169
		static Delegate GetSetMinZoom_FIHandler ()
		{
			if (cb_setMinZoom_FI == null)
				cb_setMinZoom_FI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, int>) n_SetMinZoom_FI);
			return cb_setMinZoom_FI;
		}

		static void n_SetMinZoom_FI (IntPtr jnienv, IntPtr native__this, float p0, int p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMinZoom (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same shape as SetMaxZoom, "(FI)V", with two slots, but with its own method name and
		/// cached ID.
		/// </summary>
		public unsafe void SetMinZoom (float p0, int p1)
		{
			if (id_setMinZoom_FI == IntPtr.Zero)
				id_setMinZoom_FI = JNIEnv.GetMethodID (class_ref, "setMinZoom", "(FI)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setMinZoom_FI, __args);
		}

		static Delegate cb_setOverPinchable_Z;
		IntPtr id_setOverPinchable_Z;

#pragma warning disable 0169
		static Delegate GetSetOverPinchable_ZHandler ()
		{
			if (cb_setOverPinchable_Z == null)
				cb_setOverPinchable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOverPinchable_Z);
			return cb_setOverPinchable_Z;
		}

		static void n_SetOverPinchable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverPinchable (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// One boolean slot for "(Z)V".
		/// </summary>
		public unsafe void SetOverPinchable (bool p0)
		{
			if (id_setOverPinchable_Z == IntPtr.Zero)
				id_setOverPinchable_Z = JNIEnv.GetMethodID (class_ref, "setOverPinchable", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOverPinchable_Z, __args);
		}

		static Delegate cb_setOverScrollHorizontal_Z;
		IntPtr id_setOverScrollHorizontal_Z;

#pragma warning disable 0169
		static Delegate GetSetOverScrollHorizontal_ZHandler ()
		{
			if (cb_setOverScrollHorizontal_Z == null)
				cb_setOverScrollHorizontal_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOverScrollHorizontal_Z);
			return cb_setOverScrollHorizontal_Z;
		}

		static void n_SetOverScrollHorizontal_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverScrollHorizontal (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// One boolean slot. The horizontal and vertical over-scroll setters are separate Java
		/// calls with separate IDs.
		/// </summary>
		public unsafe void SetOverScrollHorizontal (bool p0)
		{
			if (id_setOverScrollHorizontal_Z == IntPtr.Zero)
				id_setOverScrollHorizontal_Z = JNIEnv.GetMethodID (class_ref, "setOverScrollHorizontal", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOverScrollHorizontal_Z, __args);
		}

		static Delegate cb_setOverScrollVertical_Z;
		IntPtr id_setOverScrollVertical_Z;

#pragma warning disable 0169
		static Delegate GetSetOverScrollVertical_ZHandler ()
		{
			if (cb_setOverScrollVertical_Z == null)
				cb_setOverScrollVertical_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOverScrollVertical_Z);
			return cb_setOverScrollVertical_Z;
		}

		static void n_SetOverScrollVertical_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverScrollVertical (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Vertical counterpart of SetOverScrollHorizontal, using the same "(Z)V" shape.
		/// </summary>
		public unsafe void SetOverScrollVertical (bool p0)
		{
			if (id_setOverScrollVertical_Z == IntPtr.Zero)
				id_setOverScrollVertical_Z = JNIEnv.GetMethodID (class_ref, "setOverScrollVertical", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setOverScrollVertical_Z, __args);
		}

		static Delegate cb_setSmallerPolicy_I;
		IntPtr id_setSmallerPolicy_I;

#pragma warning disable 0169
		static Delegate GetSetSmallerPolicy_IHandler ()
		{
			if (cb_setSmallerPolicy_I == null)
				cb_setSmallerPolicy_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSmallerPolicy_I);
			return cb_setSmallerPolicy_I;
		}

		static void n_SetSmallerPolicy_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSmallerPolicy (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(I)V" takes one int, passed unchanged with no range check on this side.
		/// </summary>
		public unsafe void SetSmallerPolicy (int p0)
		{
			if (id_setSmallerPolicy_I == IntPtr.Zero)
				id_setSmallerPolicy_I = JNIEnv.GetMethodID (class_ref, "setSmallerPolicy", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setSmallerPolicy_I, __args);
		}

		static Delegate cb_setTransformation_II;
		IntPtr id_setTransformation_II;

#pragma warning disable 0169
		static Delegate GetSetTransformation_IIHandler ()
		{
			if (cb_setTransformation_II == null)
				cb_setTransformation_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetTransformation_II);
			return cb_setTransformation_II;
		}

		/// <summary>
		/// Forwards both ints in their received order to the managed SetTransformation.
		/// </summary>
		static void n_SetTransformation_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTransformation (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(II)V" is two ints. Slot order carries the meaning, so p0 and p1 must not be swapped.
		/// </summary>
		public unsafe void SetTransformation (int p0, int p1)
		{
			if (id_setTransformation_II == IntPtr.Zero)
				id_setTransformation_II = JNIEnv.GetMethodID (class_ref, "setTransformation", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setTransformation_II, __args);
		}

		static Delegate cb_setVerticalPanEnabled_Z;
		IntPtr id_setVerticalPanEnabled_Z;

#pragma warning disable 0169
		static Delegate GetSetVerticalPanEnabled_ZHandler ()
		{
			if (cb_setVerticalPanEnabled_Z == null)
				cb_setVerticalPanEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetVerticalPanEnabled_Z);
			return cb_setVerticalPanEnabled_Z;
		}

		static void n_SetVerticalPanEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVerticalPanEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// One boolean slot, independent of the horizontal flag.
		/// </summary>
		public unsafe void SetVerticalPanEnabled (bool p0)
		{
			if (id_setVerticalPanEnabled_Z == IntPtr.Zero)
				id_setVerticalPanEnabled_Z = JNIEnv.GetMethodID (class_ref, "setVerticalPanEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setVerticalPanEnabled_Z, __args);
		}

		static Delegate cb_setZoomEnabled_Z;
		IntPtr id_setZoomEnabled_Z;

#pragma warning disable 0169
		static Delegate GetSetZoomEnabled_ZHandler ()
		{
			if (cb_setZoomEnabled_Z == null)
				cb_setZoomEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetZoomEnabled_Z);
			return cb_setZoomEnabled_Z;
		}

		static void n_SetZoomEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetZoomEnabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// One boolean slot for "(Z)V".
		/// </summary>
		public unsafe void SetZoomEnabled (bool p0)
		{
			if (id_setZoomEnabled_Z == IntPtr.Zero)
				id_setZoomEnabled_Z = JNIEnv.GetMethodID (class_ref, "setZoomEnabled", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setZoomEnabled_Z, __args);
		}

		static Delegate cb_zoomBy_FZ;
		IntPtr id_zoomBy_FZ;

#pragma warning disable 0169
		static Delegate GetZoomBy_FZHandler ()
		{
			if (cb_zoomBy_FZ == null)
				cb_zoomBy_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_ZoomBy_FZ);
			return cb_zoomBy_FZ;
		}

		static void n_ZoomBy_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ZoomBy (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FZ)V": the float in slot 0 and the boolean in slot 1, the same layout as ZoomTo and
		/// RealZoomTo.
		/// </summary>
		public unsafe void ZoomBy (float p0, bool p1)
		{
			if (id_zoomBy_FZ == IntPtr.Zero)
				id_zoomBy_FZ = JNIEnv.GetMethodID (class_ref, "zoomBy", "(FZ)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_zoomBy_FZ, __args);
		}

		static Delegate cb_zoomIn;
		IntPtr id_zoomIn;

#pragma warning disable 0169
		/// <summary>
		/// Action&lt;IntPtr, IntPtr&gt; matches a callback that carries only the JNI environment
		/// and the target object.
		/// </summary>
		static Delegate GetZoomInHandler ()
		{
			if (cb_zoomIn == null)
				cb_zoomIn = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ZoomIn);
			return cb_zoomIn;
		}

		static void n_ZoomIn (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ZoomIn ();
		}
#pragma warning restore 0169

		/// <summary>
		/// With no arguments there is no JValue array, so the method needs no unsafe context. It
		/// uses the overload of CallVoidMethod that takes only the handle and the ID, and "()V"
		/// takes nothing and returns nothing.
		/// </summary>
		public void ZoomIn ()
		{
			if (id_zoomIn == IntPtr.Zero)
				id_zoomIn = JNIEnv.GetMethodID (class_ref, "zoomIn", "()V");
			JNIEnv.CallVoidMethod (Handle, id_zoomIn);
		}

		static Delegate cb_zoomOut;
		IntPtr id_zoomOut;

#pragma warning disable 0169
		static Delegate GetZoomOutHandler ()
		{
			if (cb_zoomOut == null)
				cb_zoomOut = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ZoomOut);
			return cb_zoomOut;
		}

		static void n_ZoomOut (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ZoomOut ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Same argument-free pattern as ZoomIn, resolving zoomOut with "()V".
		/// </summary>
		public void ZoomOut ()
		{
			if (id_zoomOut == IntPtr.Zero)
				id_zoomOut = JNIEnv.GetMethodID (class_ref, "zoomOut", "()V");
			JNIEnv.CallVoidMethod (Handle, id_zoomOut);
		}

		static Delegate cb_zoomTo_FZ;
		IntPtr id_zoomTo_FZ;

#pragma warning disable 0169
		static Delegate GetZoomTo_FZHandler ()
		{
			if (cb_zoomTo_FZ == null)
				cb_zoomTo_FZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, bool>) n_ZoomTo_FZ);
			return cb_zoomTo_FZ;
		}

		static void n_ZoomTo_FZ (IntPtr jnienv, IntPtr native__this, float p0, bool p1)
		{
			global::Com.Otaliastudios.Zoom.IZoomApi __this = global::Java.Lang.Object.GetObject<global::Com.Otaliastudios.Zoom.IZoomApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ZoomTo (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// "(FZ)V" with two slots, like ZoomBy. Only the Java method name and the cached ID differ.
		/// </summary>
		public unsafe void ZoomTo (float p0, bool p1)
		{
			if (id_zoomTo_FZ == IntPtr.Zero)
				id_zoomTo_FZ = JNIEnv.GetMethodID (class_ref, "zoomTo", "(FZ)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_zoomTo_FZ, __args);
		}

	}
}
