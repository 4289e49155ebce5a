/*
 * Exercises the C# binding of the Java zoom library. It covers the layout's three constructors,
 * zoom and pan limits read back through the layout, engine listeners and the layout's own update
 * handler, and the ZoomApi interface used both ways. That means Java objects wrapped as IZoomApi
 * and a managed IZoomApi called from Java through JNI. Layout builds the shared setup, whose
 * content is twice the view's size, so real zoom is half of zoom.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Com.Otaliastudios.Zoom;
using Xunit;

namespace QuranLife.Tests
{
    /// <summary>The zoom binding library over the Java zoom library on the Android stand-in's Java runtime.</summary>
    public class ZoomBindingTests
    {
        /// <summary>
        /// These values go in the type argument of SetMinZoom and SetMaxZoom and say whether the
        /// limit is in zoom or in real zoom.
        /// </summary>
        const int TypeZoom = 0, TypeRealZoom = 1;

        /// <summary>A 400x600 layout holding an 800x1200 content, so the base zoom is 0.5.</summary>
        static (ZoomLayout layout, View content) Layout()
        {
            var layout = new ZoomLayout(global::Android.App.Application.Context);
            var content = new View(global::Android.App.Application.Context);
            layout.AddView(content);
            layout.Layout(0, 0, 400, 600);
            content.Layout(0, 0, 800, 1200);
            return (layout, content);
        }

        [Fact]
        public void EachConstructorMakesTheJavaView()
        {
            var context = global::Android.App.Application.Context;
            // Each constructor wraps a Java ZoomLayout that starts at zoom 1 and has a Java
            // ZoomEngine behind it.
            foreach (var layout in new[] { new ZoomLayout(context), new ZoomLayout(context, null), new ZoomLayout(context, null, 0) })
            {
                Assert.Equal("com.otaliastudios.zoom.ZoomLayout", JNIEnv.GetClassNameFromInstance(layout.Handle));
                Assert.Equal(1, layout.Zoom);
                Assert.Equal("com.otaliastudios.zoom.ZoomEngine", JNIEnv.GetClassNameFromInstance(layout.Engine.Handle));
            }
        }

        [Fact]
        public void ZoomAndPanAreReadBackWithinTheLimits()
        {
            var (layout, _) = Layout();
            // With real zoom equal to zoom × 0.5, the minimum of zoom 1 is real 0.5 and the
            // maximum of real 2 is zoom 4.
            layout.SetMinZoom(1, TypeZoom);
            layout.SetMaxZoom(2, TypeRealZoom);
            layout.ZoomTo(3, false);
            Assert.Equal((3f, 1.5f), (layout.Zoom, layout.RealZoom));
            // 3 × 10 = 30 is cut back to the real-zoom maximum of 2.
            layout.ZoomBy(10, false);
            Assert.Equal(2f, layout.RealZoom);
            // 4 × 0.01 = 0.04 is raised to the zoom minimum of 1.
            layout.ZoomBy(0.01f, false);
            Assert.Equal(1f, layout.Zoom);
            layout.RealZoomTo(1, false);
            Assert.Equal(2f, layout.Zoom);
            layout.PanTo(-100, -50, false);
            Assert.Equal((-100f, -50f), (layout.PanX, layout.PanY));
            // At real zoom 1 the content is 800x1200 in a 400x600 view, so pan runs from -400 to 0
            // in x and from -600 to 0 in y. So -100 - 1000 = -1100 stops at -400, and -50 + 1000 =
            // 950 stops at 0.
            layout.PanBy(-1000, 1000, false);
            Assert.Equal((-400f, 0f), (layout.PanX, layout.PanY));
            // At zoom 1 the content fits the view exactly, so no pan is possible and both pans are
            // 0.
            layout.MoveTo(1, -10, -10, false);
            Assert.Equal((1f, 0f, 0f), (layout.Zoom, layout.PanX, layout.PanY));
            layout.SetMinZoom(0.5f, TypeZoom);
            layout.ZoomTo(0.5f, false);
            // At zoom 0.5 the content is drawn at real 0.25, which is 200x300, and sits centred at
            // (400-200)/2 = 100 and (600-300)/2 = 150 screen pixels. Pan times real zoom gives
            // those pixels.
            Assert.Equal((100f, 150f), (layout.PanX * layout.RealZoom, layout.PanY * layout.RealZoom));
        }

        /// <summary>
        /// Records each engine callback along with the scale and x translation of the matrix it
        /// sends, and keeps the engine it was given.
        /// </summary>
        sealed class Listener : Java.Lang.Object, ZoomEngine.IListener
        {
            public readonly List<string> Calls = new List<string>();
            public ZoomEngine Engine;

            public void OnIdle(ZoomEngine engine) => Calls.Add("idle");

            public void OnUpdate(ZoomEngine engine, Matrix matrix)
            {
                var values = new float[9];
                // GetValues fills the nine entries of the 3x3 matrix, and MscaleX and MtransX
                // index into that array.
                matrix.GetValues(values);
                Engine = engine;
                Calls.Add("update " + values[Matrix.MscaleX] + " " + values[Matrix.MtransX]);
            }
        }

        [Fact]
        public void TheEngineTellsItsListenersOfUpdatesAndIdle()
        {
            var (layout, content) = Layout();
            layout.SetHasClickableChildren(true);
            var listener = new Listener();
            // The listener is added by a direct JNI call to addListener on the engine's Java
            // object.
            var addListener = JNIEnv.GetMethodID(JNIEnv.FindClass("com/otaliastudios/zoom/ZoomEngine"), "addListener", "(Lcom/otaliastudios/zoom/ZoomEngine$Listener;)V");
            JNIEnv.CallVoidMethod(layout.Engine.Handle, addListener, new JValue(listener));

            layout.ZoomTo(2, false);
            // ZoomTo(2) is real zoom 1, and the 800-wide content in a 400-wide view is centred at
            // x = -200. One update arrives, then idle, and the engine passed in is the same
            // wrapper as layout.Engine.
            Assert.Equal(new[] { "update 1 -200", "idle" }, listener.Calls);
            Assert.Same(layout.Engine, listener.Engine);
            // With clickable children set, the update shows up as the child view's own scale and
            // translation.
            Assert.Equal((1f, -200f), (content.ScaleX, content.TranslationX));

            var matrix = new Matrix();
            matrix.SetScale(3, 3);
            // Calling the layout's OnUpdate directly with a scale-3 matrix sets the child's scale
            // to 3.
            layout.OnUpdate(layout.Engine, matrix);
            Assert.Equal(3f, content.ScaleX);
        }

        [Fact]
        public void AJavaZoomApiIsUsedThroughTheInterface()
        {
            var (layout, _) = Layout();
            // Wrapping the engine's Java object as IZoomApi yields the invoker type, whose calls
            // reach that same engine, so the layout reads the same zoom.
            var engine = Java.Lang.Object.GetObject<IZoomApi>(layout.Engine.Handle, JniHandleOwnership.DoNotTransfer);
            Assert.Equal("IZoomApiInvoker", engine.GetType().Name);
            engine.SetMaxZoom(3, TypeZoom);
            // A zoom of 5 is capped at the zoom maximum of 3.
            engine.ZoomTo(5, false);
            Assert.Equal((3f, 3f), (engine.Zoom, layout.Zoom));

            var type = JNIEnv.FindClass("com/otaliastudios/zoom/ZoomEngine");
            // A second engine is built through JNI with its Context constructor, and
            // TransferLocalRef hands the local reference over to the wrapper.
            var created = JNIEnv.NewObject(type, JNIEnv.GetMethodID(type, "<init>", "(Landroid/content/Context;)V"), new JValue(global::Android.App.Application.Context));
            var api = Java.Lang.Object.GetObject<IZoomApi>(created, JniHandleOwnership.TransferLocalRef);
            api.ZoomTo(2, false);
            Assert.Equal(2f, api.Zoom);
            // A plain View does not implement ZoomApi, so wrapping it as IZoomApi throws.
            Assert.Throws<InvalidCastException>(() => Java.Lang.Object.GetObject<IZoomApi>(new View(global::Android.App.Application.Context).Handle, JniHandleOwnership.DoNotTransfer));
        }

        /// <summary>
        /// A managed IZoomApi that logs most calls. Its real zoom is always twice its zoom, and its
        /// pans are fixed at 1 and 2.
        /// </summary>
        sealed class ManagedZoom : Java.Lang.Object, IZoomApi
        {
            public readonly List<string> Calls = new List<string>();
            public float PanX => 1;
            public float PanY => 2;
            public float RealZoom => Zoom * 2;
            public float Zoom { get; private set; } = 1;
            public void ZoomTo(float p0, bool p1) => Zoom = p0;
            public void MoveTo(float p0, float p1, float p2, bool p3) => Calls.Add("moveTo " + p0 + " " + p1 + " " + p2 + " " + p3);
            public void PanBy(float p0, float p1, bool p2) => Calls.Add("panBy");
            public void PanTo(float p0, float p1, bool p2) => Calls.Add("panTo");
            public void RealZoomTo(float p0, bool p1) => Calls.Add("realZoomTo");
            public void SetAnimationDuration(long p0) => Calls.Add("duration " + p0);
            public void SetHorizontalPanEnabled(bool p0) => Calls.Add("hpan");
            public void SetMaxZoom(float p0, int p1) => Calls.Add("max");
            public void SetMinZoom(float p0, int p1) => Calls.Add("min");
            public void SetOverPinchable(bool p0) => Calls.Add("overpinch");
            public void SetOverScrollHorizontal(bool p0) => Calls.Add("hscroll");
            public void SetOverScrollVertical(bool p0) => Calls.Add("vscroll");
            public void SetSmallerPolicy(int p0) => Calls.Add("policy");
            public void SetTransformation(int p0, int p1) => Calls.Add("transformation");
            public void SetVerticalPanEnabled(bool p0) => Calls.Add("vpan");
            public void SetZoomEnabled(bool p0) => Calls.Add("zoom enabled");
            public void ZoomBy(float p0, bool p1) => Calls.Add("zoomBy");
            public void ZoomIn() => Calls.Add("zoomIn");
            public void ZoomOut() => Calls.Add("zoomOut");
        }

        [Fact]
        public void JavaCallsAManagedZoomApi()
        {
            var managed = new ManagedZoom();
            var zoomApi = JNIEnv.FindClass("com/otaliastudios/zoom/ZoomApi");
            // As a Java.Lang.Object implementing IZoomApi, its Java peer is an instance of the
            // Java ZoomApi interface, so JNI calls on that interface's methods reach these C#
            // members.
            Assert.True(JNIEnv.IsInstanceOf(managed.Handle, zoomApi));
            JNIEnv.CallVoidMethod(managed.Handle, JNIEnv.GetMethodID(zoomApi, "zoomTo", "(FZ)V"), new JValue(2.5f), new JValue(false));
            // zoomTo(2.5) sets Zoom, so getRealZoom returns 2.5 × 2 = 5.
            Assert.Equal(5f, JNIEnv.CallFloatMethod(managed.Handle, JNIEnv.GetMethodID(zoomApi, "getRealZoom", "()F")));
            JNIEnv.CallVoidMethod(managed.Handle, JNIEnv.GetMethodID(zoomApi, "moveTo", "(FFFZ)V"), new JValue(1f), new JValue(2f), new JValue(3f), new JValue(true));
            JNIEnv.CallVoidMethod(managed.Handle, JNIEnv.GetMethodID(zoomApi, "setAnimationDuration", "(J)V"), new JValue(300L));
            // zoomTo logs nothing, so only moveTo and setAnimationDuration appear. The bool prints
            // as True and the long arrives as 300.
            Assert.Equal(new[] { "moveTo 1 2 3 True", "duration 300" }, managed.Calls);
        }
    }
}
