/*
 * Exposes a Java zoomable FrameLayout to C# and forwards its zoom, pan and configuration members
 * through JNI to the Java object it wraps. Each forwarding member builds its arguments on the
 * stack and looks up the Java method by a "name.signature" key through the shared static _members
 * table. It then invokes that method on this instance's handle and converts any result back to a
 * managed value. A constructor must bind the handle first, because every later call is made on it.
 * IZoomApi, at the end, is the managed view of the Java interface whose members ZoomLayout
 * implements, and OnIdle and OnUpdate are its ZoomEngine.IListener members.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using ZoomEngine = Com.Otaliastudios.Zoom.ZoomEngine;

namespace Com.Otaliastudios.Zoom
{
	/// <summary>
	/// Binds this type to the Java class at this JNI path. DoNotGenerateAcw tells the build not to
	/// emit a Java class for the type, because the Java class named here already exists and is the
	/// one instantiated.
	/// </summary>
	[Register("com/otaliastudios/zoom/ZoomLayout", DoNotGenerateAcw = true)]
	public sealed class ZoomLayout : FrameLayout, IZoomApi, ZoomEngine.IListener
	{
		/// <summary>
		/// One table per type, shared by all instances, that resolves and caches the Java class and
		/// the method IDs looked up by the __id keys below. The key strings must match the Java
		/// name and signature exactly, or lookup fails on the first call to that member.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("com/otaliastudios/zoom/ZoomLayout", typeof(ZoomLayout));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same cached peer type that _members
		/// holds, so it stays valid as long as the type is loaded.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime this type's member table, so base-class machinery resolves methods
		/// against this Java class and not against FrameLayout's.
		/// </summary>
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this wrapper binds; it gives the same handle as class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type paired with the Java class; together with ThresholdClass it
		/// tells the base Java.Lang.Object code which class and type this wrapper stands for.
		/// </summary>
		protected override System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one handed back from Java; transfer
		/// says whether this wrapper takes over the given reference or only borrows it.
		/// </summary>
		internal ZoomLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

        /// <summary>
        /// Creates a new Java object through its one-argument constructor. The base call leaves the
        /// handle empty so the body can decide whether a Java object still has to be made.
        /// </summary>
        [Android.Runtime.Register(".ctor", "(Landroid/content/Context;)V", "")]
        public unsafe ZoomLayout(Context p0)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle here means a Java instance is already bound to this wrapper, as
            // when the object was created on the Java side. Making a second Java object would
            // leave this wrapper attached to the wrong one.
            if (Handle != IntPtr.Zero)
                return;

            // JNI signature of the Java constructor: one Context argument, void return. It must
            // match a constructor the Java class declares.
            const string __id = "(Landroid/content/Context;)V";
            // Stack storage for the single argument; it lives only for this call and puts nothing
            // on the managed heap.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null context is sent to Java as a null reference (IntPtr.Zero). Otherwise its raw
            // handle is passed, and the cast reaches the Handle defined on Java.Lang.Object.
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            // First of the two creation steps. It makes the Java object for GetType(), so a
            // managed subclass gets a matching Java instance, and returns a local reference to it.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            // Takes over the local reference and binds it to this wrapper. This must come before
            // FinishCreateInstance so the wrapper and its Java object are linked before the Java
            // constructor body runs.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Second creation step: completes construction on the Java side with the same
            // signature and arguments used in the first step.
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            // Keeps the context wrapper alive until the JNI calls above are done, so its handle
            // cannot be released by finalization while Java still uses it.
            GC.KeepAlive(p0);
        }

        /// <summary>
        /// Two-argument constructor taking a Context and an AttributeSet, the form Android uses
        /// when it inflates a view from layout XML.
        /// </summary>
        [Android.Runtime.Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe ZoomLayout(Context p0, global::Android.Util.IAttributeSet p1)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creation when a Java object is already bound, as in the one-argument
            // constructor.
            if (Handle != IntPtr.Zero)
                return;

            // Signature of the Java constructor: Context, then AttributeSet, void return. The
            // argument order below must follow it.
            const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
            // Two slots, filled in signature order.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            // A null attribute set is passed on as a Java null.
            __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
            // Same two-step creation as the one-argument constructor, here with both arguments.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            // Both reference arguments are kept alive until the JNI calls are done.
            GC.KeepAlive(p0);
            GC.KeepAlive(p1);
        }

        /// <summary>
        /// Three-argument constructor that also passes a default style attribute. The int is sent
        /// to Java as a primitive, so only the two references need handles.
        /// </summary>
        [Android.Runtime.Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public unsafe ZoomLayout(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Already bound to a Java object: nothing to create.
            if (Handle != IntPtr.Zero)
                return;

            // "I" at the end of the signature is the JNI code for the int defStyleAttr.
            const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            // Null context and null attrs are sent as Java nulls, as in the shorter constructors.
            __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object)attrs).Handle);
            // Primitive value, copied straight into the argument slot with no handle involved.
            __args[2] = new JniArgumentValue(defStyleAttr);
            // Start the Java object for GetType(), bind the handle, then finish the constructor;
            // this order matches the other constructors.
            var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            // Only the reference arguments need KeepAlive; defStyleAttr has no Java peer.
            GC.KeepAlive(context);
            GC.KeepAlive(attrs);
        }

        // Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='getEngine' and count(parameter)=0]"
		public unsafe ZoomEngine Engine
		{
			// Read-only property backed by the Java getEngine(). The handler name links the getter
			// for Java-side dispatch.
			[Register("getEngine", "()Lcom/otaliastudios/zoom/ZoomEngine;", "GetGetEngineHandler")]
			get
			{
				// Key is the Java method name and JNI signature, joined by a dot, with no
				// arguments and a ZoomEngine return.
				const string __id = "getEngine.()Lcom/otaliastudios/zoom/ZoomEngine;";
				// Calls the method nonvirtually, running the implementation declared on this Java
				// class itself and not an override in a Java subclass. The result is a local JNI
				// reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
				// Turns the returned reference into a ZoomEngine wrapper. It reuses an existing
				// wrapper for that Java object or makes one, and takes ownership of the local
				// reference. A null Java result yields null.
				return global::Java.Lang.Object.GetObject<Com.Otaliastudios.Zoom.ZoomEngine>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='getPanX' and count(parameter)=0]"
		public unsafe float PanX
		{
			// Read-only horizontal pan value, read from the Java object on every access and not
			// cached here.
			[Register("getPanX", "()F", "GetGetPanXHandler")]
			get
			{
				const string __id = "getPanX.()F";
				// "Single" is the .NET name for float, matching the JNI return code F. The call is
				// dispatched virtually on the Java object and needs no argument array.
				float __ret = _members.InstanceMethods.InvokeAbstractSingleMethod(__id, this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='getPanY' and count(parameter)=0]"
		public unsafe float PanY
		{
			// Vertical counterpart of PanX, read fresh from Java on each access.
			[Register("getPanY", "()F", "GetGetPanYHandler")]
			get
			{
				const string __id = "getPanY.()F";
				// Float result returned as-is, with no conversion or clamping on this side.
				float __ret = _members.InstanceMethods.InvokeAbstractSingleMethod(__id, this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='getRealZoom' and count(parameter)=0]"
		public unsafe float RealZoom
		{
			// Wraps getRealZoom(). Like the other float getters it reads the live Java value each
			// time.
			[Register("getRealZoom", "()F", "GetGetRealZoomHandler")]
			get
			{
				const string __id = "getRealZoom.()F";
				float __ret = _members.InstanceMethods.InvokeAbstractSingleMethod(__id, this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='getZoom' and count(parameter)=0]"
		public unsafe float Zoom
		{
			// Wraps getZoom(). It is a separate Java method from getRealZoom, and the two values
			// are not derived from each other here.
			[Register("getZoom", "()F", "GetGetZoomHandler")]
			get
			{
				const string __id = "getZoom.()F";
				float __ret = _members.InstanceMethods.InvokeAbstractSingleMethod(__id, this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='moveTo' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='boolean']]"
		[Register("moveTo", "(FFFZ)V", "")]
		public unsafe void MoveTo(float zoom, float x, float y, bool animate)
		{
			// Signature (FFFZ)V: three floats, a boolean, void return. The arguments below must be
			// packed in this order.
			const string __id = "moveTo.(FFFZ)V";

			// Four slots, one per Java parameter.
			JniArgumentValue* __args = stackalloc JniArgumentValue[4];
			// Order is zoom, x, y, animate. Swapping x and zoom, for example, would still compile
			// but Java would receive the values in the wrong roles.
			__args[0] = new JniArgumentValue(zoom);
			__args[1] = new JniArgumentValue(x);
			__args[2] = new JniArgumentValue(y);
			__args[3] = new JniArgumentValue(animate);
			// Virtual dispatch on the Java object, so an override in a Java subclass would run.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='onIdle' and count(parameter)=1 and parameter[1][@type='com.otaliastudios.zoom.ZoomEngine']]"
		[Register("onIdle", "(Lcom/otaliastudios/zoom/ZoomEngine;)V", "")]
		public unsafe void OnIdle(ZoomEngine engine)
		{
			// Forwards to the Java onIdle. This and OnUpdate are how this class fulfils
			// ZoomEngine.IListener.
			const string __id = "onIdle.(Lcom/otaliastudios/zoom/ZoomEngine;)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			// A null engine is passed to Java as a null reference; otherwise its handle is used
			// directly.
			__args[0] = new JniArgumentValue((engine == null) ? IntPtr.Zero : engine.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
			// Keeps the engine wrapper alive until the call has returned.
			GC.KeepAlive(engine);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='onUpdate' and count(parameter)=2 and parameter[1][@type='com.otaliastudios.zoom.ZoomEngine'] and parameter[2][@type='android.graphics.Matrix']]"
		[Register("onUpdate", "(Lcom/otaliastudios/zoom/ZoomEngine;Landroid/graphics/Matrix;)V", "")]
		public unsafe void OnUpdate(ZoomEngine engine, global::Android.Graphics.Matrix matrix)
		{
			// Signature takes a ZoomEngine and an android.graphics.Matrix and returns void.
			const string __id = "onUpdate.(Lcom/otaliastudios/zoom/ZoomEngine;Landroid/graphics/Matrix;)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue((engine == null) ? IntPtr.Zero : engine.Handle);
			// The matrix is cast to Java.Lang.Object to reach its handle. A null matrix becomes a
			// Java null.
			__args[1] = new JniArgumentValue((matrix == null) ? IntPtr.Zero : ((global::Java.Lang.Object)matrix).Handle);
			// Both references are passed only for the length of the call; neither wrapper is
			// stored here.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
			GC.KeepAlive(engine);
			// Both wrappers stay reachable until Java has finished with their handles.
			GC.KeepAlive(matrix);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='panBy' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register("panBy", "(FFZ)V", "")]
		public unsafe void PanBy(float dx, float dy, bool animate)
		{
			// Relative pan by dx and dy; the JNI signature orders them before the animate flag.
			const string __id = "panBy.(FFZ)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[3];
			__args[0] = new JniArgumentValue(dx);
			__args[1] = new JniArgumentValue(dy);
			__args[2] = new JniArgumentValue(animate);
			// Forwards unchanged; any limits on the pan are left to the Java side.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='panTo' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register("panTo", "(FFZ)V", "")]
		public unsafe void PanTo(float x, float y, bool animate)
		{
			// Absolute pan to x and y, with the same argument layout as PanBy.
			const string __id = "panTo.(FFZ)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[3];
			__args[0] = new JniArgumentValue(x);
			__args[1] = new JniArgumentValue(y);
			__args[2] = new JniArgumentValue(animate);
			// Values are forwarded unchanged; this wrapper does no range checks.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='realZoomTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("realZoomTo", "(FZ)V", "")]
		public unsafe void RealZoomTo(float realZoom, bool animate)
		{
			// Sets the zoom through realZoomTo, a different Java method from zoomTo, with the
			// value first and the animate flag second.
			const string __id = "realZoomTo.(FZ)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(realZoom);
			__args[1] = new JniArgumentValue(animate);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setAnimationDuration' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register("setAnimationDuration", "(J)V", "")]
		public unsafe void SetAnimationDuration(long duration)
		{
			// "J" is the JNI code for a 64-bit long, matching the C# long parameter.
			const string __id = "setAnimationDuration.(J)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(duration);
			// Only the value is forwarded; it is not checked or stored on this side.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setHasClickableChildren' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setHasClickableChildren", "(Z)V", "")]
		public unsafe void SetHasClickableChildren(bool hasClickableChildren)
		{
			// Toggles the Java setting named hasClickableChildren. Unlike most setters here, this
			// one is not part of IZoomApi.
			const string __id = "setHasClickableChildren.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(hasClickableChildren);
			// Nonvirtual call, so the implementation on this Java class runs even if a Java
			// subclass overrides it.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setHorizontalPanEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setHorizontalPanEnabled", "(Z)V", "")]
		public unsafe void SetHorizontalPanEnabled(bool enabled)
		{
			// Boolean "Z" argument, forwarded unchanged to the Java setter.
			const string __id = "setHorizontalPanEnabled.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(enabled);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setMaxZoom' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register("setMaxZoom", "(FI)V", "")]
		public unsafe void SetMaxZoom(float maxZoom, int type)
		{
			// Signature (FI)V: a float limit followed by an int type. The int is passed as-is and
			// is not checked here.
			const string __id = "setMaxZoom.(FI)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(maxZoom);
			// The type value travels as a JNI int in the second slot.
			__args[1] = new JniArgumentValue(type);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setMinZoom' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register("setMinZoom", "(FI)V", "")]
		public unsafe void SetMinZoom(float minZoom, int type)
		{
			// Same float-then-int layout as SetMaxZoom.
			const string __id = "setMinZoom.(FI)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(minZoom);
			__args[1] = new JniArgumentValue(type);
			// Forwarded unchanged; how the limit combines with the max limit is left to Java.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setOverPinchable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverPinchable", "(Z)V", "")]
		public unsafe void SetOverPinchable(bool overPinchable)
		{
			// Single boolean flag passed straight to the Java setter.
			const string __id = "setOverPinchable.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(overPinchable);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setOverScrollHorizontal' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverScrollHorizontal", "(Z)V", "")]
		public unsafe void SetOverScrollHorizontal(bool overScroll)
		{
			// Horizontal over-scroll flag, one boolean argument.
			const string __id = "setOverScrollHorizontal.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(overScroll);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setOverScrollVertical' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverScrollVertical", "(Z)V", "")]
		public unsafe void SetOverScrollVertical(bool overScroll)
		{
			// Vertical over-scroll flag, with the same layout as the horizontal one.
			const string __id = "setOverScrollVertical.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(overScroll);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setSmallerPolicy' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("setSmallerPolicy", "(I)V", "")]
		public unsafe void SetSmallerPolicy(int policy)
		{
			// Policy is a plain int, forwarded without mapping to any managed enum.
			const string __id = "setSmallerPolicy.(I)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(policy);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setTransformation' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register("setTransformation", "(II)V", "")]
		public unsafe void SetTransformation(int transformation, int gravity)
		{
			// Signature (II)V: transformation first, then gravity. Both are raw ints passed
			// through unchanged.
			const string __id = "setTransformation.(II)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(transformation);
			__args[1] = new JniArgumentValue(gravity);
			// Virtual dispatch on the Java object, as with the other IZoomApi setters.
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setVerticalPanEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setVerticalPanEnabled", "(Z)V", "")]
		public unsafe void SetVerticalPanEnabled(bool enabled)
		{
			// Vertical counterpart of SetHorizontalPanEnabled.
			const string __id = "setVerticalPanEnabled.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(enabled);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='setZoomEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setZoomEnabled", "(Z)V", "")]
		public unsafe void SetZoomEnabled(bool enabled)
		{
			// Boolean flag forwarded to the Java setZoomEnabled.
			const string __id = "setZoomEnabled.(Z)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(enabled);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='zoomBy' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("zoomBy", "(FZ)V", "")]
		public unsafe void ZoomBy(float zoomFactor, bool animate)
		{
			// Takes a factor, not a target level. The value and the animate flag are passed in
			// (FZ)V order.
			const string __id = "zoomBy.(FZ)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(zoomFactor);
			__args[1] = new JniArgumentValue(animate);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='zoomIn' and count(parameter)=0]"
		[Register("zoomIn", "()V", "")]
		public unsafe void ZoomIn()
		{
			// No arguments, so a null argument pointer is passed in place of an array.
			const string __id = "zoomIn.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='zoomOut' and count(parameter)=0]"
		[Register("zoomOut", "()V", "")]
		public unsafe void ZoomOut()
		{
			// Same argument-free call as ZoomIn, against zoomOut.
			const string __id = "zoomOut.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ZoomLayout']/method[@name='zoomTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("zoomTo", "(FZ)V", "")]
		public unsafe void ZoomTo(float zoom, bool animate)
		{
			// Target zoom plus animate flag. It uses the same (FZ)V layout as RealZoomTo but calls
			// zoomTo.
			const string __id = "zoomTo.(FZ)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[2];
			__args[0] = new JniArgumentValue(zoom);
			__args[1] = new JniArgumentValue(animate);
			_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
		}
	}

	// Metadata.xml XPath interface reference: path="/package/interface[@name='ZoomApi']"
	[Register("com/otaliastudios/zoom/ZoomApi", "", "Com.Otaliastudios.Zoom.IZoomApiInvoker")]
	public interface IZoomApi : IJavaObject, IDisposable
	{

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='getPanX' and count(parameter)=0]"
		float PanX
		{
			// Interface members carry the JNI name, the signature and a handler connector that
			// names the invoker type and assembly used to call this member on a Java object seen
			// only through the interface.
			[Register("getPanX", "()F", "GetGetPanXHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			get;
		}

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='getPanY' and count(parameter)=0]"
		float PanY
		{
			// Same binding pattern as PanX, for the Java getPanY.
			[Register("getPanY", "()F", "GetGetPanYHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			get;
		}

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='getRealZoom' and count(parameter)=0]"
		float RealZoom
		{
			// Binds the interface getter to the Java getRealZoom.
			[Register("getRealZoom", "()F", "GetGetRealZoomHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			get;
		}

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='getZoom' and count(parameter)=0]"
		float Zoom
		{
			// Binds the interface getter to the Java getZoom. ZoomLayout's Zoom property satisfies
			// it with the same JNI name and signature.
			[Register("getZoom", "()F", "GetGetZoomHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
			get;
		}

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='moveTo' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='boolean']]"
		[Register("moveTo", "(FFFZ)V", "GetMoveTo_FFFZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void MoveTo(float p0, float p1, float p2, bool p3);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='panBy' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register("panBy", "(FFZ)V", "GetPanBy_FFZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void PanBy(float p0, float p1, bool p2);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='panTo' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register("panTo", "(FFZ)V", "GetPanTo_FFZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void PanTo(float p0, float p1, bool p2);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='realZoomTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("realZoomTo", "(FZ)V", "GetRealZoomTo_FZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void RealZoomTo(float p0, bool p1);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setAnimationDuration' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register("setAnimationDuration", "(J)V", "GetSetAnimationDuration_JHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetAnimationDuration(long p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setHorizontalPanEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setHorizontalPanEnabled", "(Z)V", "GetSetHorizontalPanEnabled_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetHorizontalPanEnabled(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setMaxZoom' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register("setMaxZoom", "(FI)V", "GetSetMaxZoom_FIHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetMaxZoom(float p0, int p1);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setMinZoom' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register("setMinZoom", "(FI)V", "GetSetMinZoom_FIHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetMinZoom(float p0, int p1);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setOverPinchable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverPinchable", "(Z)V", "GetSetOverPinchable_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetOverPinchable(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setOverScrollHorizontal' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverScrollHorizontal", "(Z)V", "GetSetOverScrollHorizontal_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetOverScrollHorizontal(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setOverScrollVertical' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setOverScrollVertical", "(Z)V", "GetSetOverScrollVertical_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetOverScrollVertical(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setSmallerPolicy' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("setSmallerPolicy", "(I)V", "GetSetSmallerPolicy_IHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetSmallerPolicy(int p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setTransformation' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register("setTransformation", "(II)V", "GetSetTransformation_IIHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetTransformation(int p0, int p1);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setVerticalPanEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setVerticalPanEnabled", "(Z)V", "GetSetVerticalPanEnabled_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetVerticalPanEnabled(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='setZoomEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register("setZoomEnabled", "(Z)V", "GetSetZoomEnabled_ZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void SetZoomEnabled(bool p0);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='zoomBy' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("zoomBy", "(FZ)V", "GetZoomBy_FZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void ZoomBy(float p0, bool p1);

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='zoomIn' and count(parameter)=0]"
		[Register("zoomIn", "()V", "GetZoomInHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void ZoomIn();

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='zoomOut' and count(parameter)=0]"
		[Register("zoomOut", "()V", "GetZoomOutHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void ZoomOut();

		// Metadata.xml XPath method reference: path="/package/interface[@name='ZoomApi']/method[@name='zoomTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='boolean']]"
		[Register("zoomTo", "(FZ)V", "GetZoomTo_FZHandler:Com.Otaliastudios.Zoom.IZoomApiInvoker, LORLAVIO.Xamarin.ZoomLayout")]
		void ZoomTo(float p0, bool p1);

	}
}
