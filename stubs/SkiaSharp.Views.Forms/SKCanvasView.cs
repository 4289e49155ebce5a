// Stand-in for SkiaSharp.Views.Forms' SKCanvasView: InvalidateSurface paints, through PaintSurface, into a real
// SkiaSharp raster surface of the view's size; the last painted picture stays readable as Snapshot.
using System;
using SkiaSharp;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>The pixels of the last paint, or null before the view has a size.</summary>
        public SKBitmap Snapshot { get; private set; }

        public void InvalidateSurface()
        {
            int width = (int)Math.Round(Width), height = (int)Math.Round(Height);
            if (width <= 0 || height <= 0)
                return;
            var info = new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul);
            using (var surface = SKSurface.Create(info))
            {
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                var bitmap = new SKBitmap(info);
                using (var image = surface.Snapshot())
                    image.ReadPixels(bitmap.Info, bitmap.GetPixels(), bitmap.RowBytes, 0, 0);
                Snapshot?.Dispose();
                Snapshot = bitmap;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }
}
