/*
 * Checks the SKCanvas.DrawBitmap extension, which fits a bitmap into a rectangle under a stretch
 * mode and a horizontal and vertical alignment. The tests draw a two-pixel red and blue bitmap
 * into an 8x8 area of a white 10x10 canvas, then read single pixels to find where it landed. The
 * last test loads a page image from the embedded resources.
 */
using QuranLife.Util;
using SkiaSharp;
using Xunit;

namespace QuranLife.Tests
{
    public class BitmapExtensionsTests
    {
        /// <summary>Draws a 2x1 bitmap (red left, blue right) into the 8x8 rectangle at (1,1) of a 10x10 white canvas.</summary>
        static SKBitmap Draw(BitmapStretch stretch, BitmapAlignment horizontal, BitmapAlignment vertical)
        {
            // The source is 2 wide and 1 high, so fit modes scale it by 8/2=4 across and 8/1=8
            // down.
            var source = new SKBitmap(2, 1);
            source.SetPixel(0, 0, SKColors.Red);
            source.SetPixel(1, 0, SKColors.Blue);
            var target = new SKBitmap(10, 10);
            using (var canvas = new SKCanvas(target))
            {
                canvas.Clear(SKColors.White);
                // The rectangle spans x and y 1 to 9, so only pixels 1 to 8 fall inside it and row
                // or column 0 stays white.
                canvas.DrawBitmap(source, new SKRect(1, 1, 9, 9), stretch, horizontal, vertical, null);
            }
            return target;
        }

        [Fact]
        public void FillCoversTheRectangle()
        {
            // Fill stretches to 8x8: red covers x 1–4 and blue covers x 5–8 over all rows, which
            // gives (1,8) red, (8,1) blue and (0,0) white.
            var b = Draw(BitmapStretch.Fill, BitmapAlignment.Start, BitmapAlignment.Start);
            Assert.Equal(SKColors.Red, b.GetPixel(1, 8));
            Assert.Equal(SKColors.Blue, b.GetPixel(8, 1));
            Assert.Equal(SKColors.White, b.GetPixel(0, 0));
        }

        [Fact]
        public void UniformFitsTheBitmapAndAlignsItVertically()
        {
            // Uniform uses the smaller scale, 4, giving 8x4. Its width fills the area, so only the
            // vertical alignment matters: Start uses rows 1–4, so (2,2) is red and (2,7) is white.
            var top = Draw(BitmapStretch.Uniform, BitmapAlignment.Center, BitmapAlignment.Start);
            Assert.Equal(SKColors.Red, top.GetPixel(2, 2));
            Assert.Equal(SKColors.White, top.GetPixel(2, 7));
            // End moves it to rows 5–8, so (2,2) is white and (7,7) falls in blue.
            var bottom = Draw(BitmapStretch.Uniform, BitmapAlignment.Center, BitmapAlignment.End);
            Assert.Equal(SKColors.White, bottom.GetPixel(2, 2));
            Assert.Equal(SKColors.Blue, bottom.GetPixel(7, 7));
        }

        [Fact]
        public void NonePlacesTheBitmapAtItsOwnSize()
        {
            // None keeps 2x1, and End/End puts it at x 7–8, y 8. That makes (7,8) red, (8,8) blue,
            // and the pixels left of it and above it white.
            var end = Draw(BitmapStretch.None, BitmapAlignment.End, BitmapAlignment.End);
            Assert.Equal(SKColors.Red, end.GetPixel(7, 8));
            Assert.Equal(SKColors.Blue, end.GetPixel(8, 8));
            Assert.Equal(SKColors.White, end.GetPixel(6, 8));
            Assert.Equal(SKColors.White, end.GetPixel(8, 7));
        }

        [Fact]
        public void UniformToFillCropsOnTheAlignedSide()
        {
            // UniformToFill uses the larger scale, 8, giving 16x8, which is cut to 8 wide. Start
            // keeps the left half, which is all red, so (8,8) is red. End keeps the right half,
            // which is all blue, so (1,1) is blue.
            Assert.Equal(SKColors.Red, Draw(BitmapStretch.UniformToFill, BitmapAlignment.Start, BitmapAlignment.Center).GetPixel(8, 8));
            Assert.Equal(SKColors.Blue, Draw(BitmapStretch.UniformToFill, BitmapAlignment.End, BitmapAlignment.Center).GetPixel(1, 1));
        }

        [Fact]
        public void PagesAreLoadedFromTheEmbeddedResources()
        {
            // The type names the assembly that the resource is read from. A resource name that
            // does not exist is expected to throw FileNotFoundException.
            var page = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.Pages.p604.gif");
            Assert.Equal(SKColors.White, page.GetPixel(0, 0));
            Assert.Throws<System.IO.FileNotFoundException>(() => BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.Pages.p605.gif"));
        }
    }
}
