using System;
using System.IO;
using System.Reflection;
using SkiaSharp;

namespace QuranLife.Util
{
    /// <summary>
    /// Loads the embedded page, frame and art images and draws them into a canvas rectangle, stretched and aligned
    /// as BitmapStretch and BitmapAlignment say.
    /// </summary>
    public static class BitmapExtensions
    {
        /// <summary>
        /// Decodes the embedded resource of the type's assembly; a name that no resource has throws.
        /// </summary>
        public static SKBitmap LoadBitmapResource(Type type, string resourceID)
        {
            using (Stream stream = type.GetTypeInfo().Assembly.GetManifestResourceStream(resourceID))
            {
                if (stream == null)
                    throw new FileNotFoundException("No embedded resource " + resourceID, resourceID);
                return SKBitmap.Decode(stream);
            }
        }

        /// <summary>
        /// Fill covers the rectangle; None keeps the bitmap's size; Uniform fits the whole bitmap in; UniformToFill
        /// covers the rectangle and crops what runs over. Where the bitmap is smaller or cropped along an axis, the
        /// alignment of that axis places it at the start, centre or end.
        /// </summary>
        public static void DrawBitmap(this SKCanvas canvas, SKBitmap bitmap, SKRect dest, BitmapStretch stretch,
            BitmapAlignment horizontal = BitmapAlignment.Center, BitmapAlignment vertical = BitmapAlignment.Center, SKPaint paint = null)
        {
            SKRect source = new SKRect(0, 0, bitmap.Width, bitmap.Height);
            switch (stretch)
            {
                case BitmapStretch.Fill:
                    canvas.DrawBitmap(bitmap, source, dest, paint);
                    break;
                case BitmapStretch.None:
                    canvas.DrawBitmap(bitmap, source, Place(dest, bitmap.Width, bitmap.Height, horizontal, vertical), paint);
                    break;
                case BitmapStretch.Uniform:
                    float fit = Math.Min(dest.Width / bitmap.Width, dest.Height / bitmap.Height);
                    canvas.DrawBitmap(bitmap, source, Place(dest, bitmap.Width * fit, bitmap.Height * fit, horizontal, vertical), paint);
                    break;
                case BitmapStretch.UniformToFill:
                    float fill = Math.Max(dest.Width / bitmap.Width, dest.Height / bitmap.Height);
                    canvas.DrawBitmap(bitmap, Place(source, dest.Width / fill, dest.Height / fill, horizontal, vertical), dest, paint);
                    break;
            }
        }

        /// <summary>A width by height rectangle placed inside outer by the two alignments.</summary>
        static SKRect Place(SKRect outer, float width, float height, BitmapAlignment horizontal, BitmapAlignment vertical)
        {
            float x = Offset(outer.Left, outer.Width - width, horizontal);
            float y = Offset(outer.Top, outer.Height - height, vertical);
            return new SKRect(x, y, x + width, y + height);
        }

        static float Offset(float start, float room, BitmapAlignment alignment)
        {
            switch (alignment)
            {
                case BitmapAlignment.Start:
                    return start;
                case BitmapAlignment.End:
                    return start + room;
                default:
                    return start + room / 2;
            }
        }
    }
}
