/*
 * Every call passes false as its last argument, and the label and values are printed right after
 * each call. The engine part wraps the layout's own engine, so it continues from the zoom and pan
 * that the layout calls left.
 */
using System;
using Android.Runtime;
using Android.Views;
using Com.Otaliastudios.Zoom;

namespace ZoomExample
{
    /// <summary>
    /// Creates a ZoomLayout holding an 800x1200 content in a 400x600 view (so the base zoom is 0.5), sets its limits,
    /// zooms and pans, and prints what the view reads back; then drives its Java engine through the IZoomApi interface.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// These select which zoom reading a limit is given in, as the second argument of
        /// SetMinZoom and SetMaxZoom.
        /// </summary>
        const int TypeZoom = 0, TypeRealZoom = 1;

        /// <summary>
        /// Print takes IZoomApi so that both the layout and the wrapped engine can be printed. The
        /// label is left-aligned in 28 columns, zooms show up to two decimals and pans show one.
        /// </summary>
        static void Print(string what, IZoomApi zoom) => Console.WriteLine($"{what,-28} zoom {zoom.Zoom:0.##}  real zoom {zoom.RealZoom:0.##}  pan {zoom.PanX:0.#},{zoom.PanY:0.#}");

        static void Main()
        {
            var context = Android.App.Application.Context;
            var layout = new ZoomLayout(context);
            var content = new View(context);
            layout.AddView(content);
            // Both sizes are set by calling Layout directly, since no measure pass runs here. The
            // content is twice the view's size along each axis.
            layout.Layout(0, 0, 400, 600);
            content.Layout(0, 0, 800, 1200);
            // The last print reads the content's ScaleX and TranslationX, so this shows what the
            // layout applied to the child view itself.
            layout.SetHasClickableChildren(true);
            layout.SetMinZoom(1, TypeZoom);
            // The two limits use different units. With a base zoom of 0.5, a real-zoom maximum of
            // 2 is a zoom of 2 / 0.5 = 4.
            layout.SetMaxZoom(2, TypeRealZoom);
            Print("limits 1 (zoom) to 2 (real)", layout);

            layout.ZoomTo(3, false);
            Print("zoomTo 3", layout);
            layout.ZoomTo(10, false);
            Print("zoomTo 10 (held at max)", layout);
            layout.ZoomBy(0.1f, false);
            Print("zoomBy 0.1 (held at min)", layout);
            layout.RealZoomTo(1.5f, false);
            Print("realZoomTo 1.5", layout);
            layout.PanTo(-100, -150, false);
            Print("panTo -100,-150", layout);
            layout.PanBy(-1000, 0, false);
            Print("panBy -1000,0 (held at edge)", layout);
            layout.MoveTo(2, -50, -50, false);
            Print("moveTo 2, -50,-50", layout);
            Console.WriteLine($"content view scale {content.ScaleX:0.##} at {content.TranslationX:0},{content.TranslationY:0}");

            // DoNotTransfer wraps the existing Java handle without taking ownership of the
            // reference; layout.Engine keeps it.
            var engine = Java.Lang.Object.GetObject<IZoomApi>(layout.Engine.Handle, JniHandleOwnership.DoNotTransfer);
            Console.WriteLine("engine as IZoomApi: " + engine.GetType().Name + " over Java " + JNIEnv.GetClassNameFromInstance(engine.Handle));
            // ZoomOut and ZoomIn take no animate flag, so a zero duration is set before they run.
            engine.SetAnimationDuration(0);
            engine.ZoomOut();
            Print("engine zoomOut", engine);
            engine.ZoomIn();
            Print("engine zoomIn", engine);
        }
    }
}
