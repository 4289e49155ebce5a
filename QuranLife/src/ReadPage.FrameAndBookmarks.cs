/*
 * Paints the reading page's border and footer bitmaps onto SkiaSharp canvases, and runs the
 * bookmark popup and the full-screen toggle. The paint handlers read the shared borderimg,
 * footerImage and isNightMode fields. ShowPopUp and hideBookmark fade popuplayout in and out.
 * Saving a bookmark writes the current page position (CurPn) through App.Database, then clears the
 * form and closes the popup.
 */
using QuranLife.Model;
using QuranLife.Util;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Syncfusion.SfCarousel.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuranLife
{
    public partial class ReadPage : ContentPage
    {
        void imgBorder_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            try
            {
                // Until the border bitmap is loaded, the handler returns before Clear, so nothing
                // is drawn on this pass.
                if (borderimg == null)
                {
                    return;
                }
                SKImageInfo info = e.Info;
                SKCanvas canvas = e.Surface.Canvas;
                canvas.Clear();

                if (!isNightMode)
                {
                    using (var paint = new SKPaint())
                    {
                        // This color matrix maps each channel to itself, so the bitmap keeps its
                        // own colours. High filter quality smooths the scaling.
                        paint.ColorFilter = SKColorFilter.CreateColorMatrix(new float[] { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 });
                        paint.FilterQuality = SKFilterQuality.High;
                        // Fill stretches the border over the whole canvas rect, ignoring its
                        // aspect ratio.
                        canvas.DrawBitmap(borderimg, info.Rect, BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center, paint);
                    }
                }
                else
                {
                    using (var paint = new SKPaint())
                    {
                        paint.ColorFilter = SKColorFilter.CreateColorMatrix(new float[] { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 });
                        paint.FilterQuality = SKFilterQuality.High;
                        canvas.DrawBitmap(borderimg, info.Rect, BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center, paint);
                    }
                }
            }
            catch
            {

            }
        }

        void imgFooter_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            try
            {
                if (footerImage == null)
                {
                    return;
                }
                SKImageInfo info = e.Info;
                SKCanvas canvas = e.Surface.Canvas;
                canvas.Clear();

                if (isNightMode)
                {
                    using (var paint = new SKPaint())
                    {
                        paint.ColorFilter = SKColorFilter.CreateColorMatrix(new float[] { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 });
                        paint.FilterQuality = SKFilterQuality.High;
                        // Uniform keeps the footer's aspect ratio and centres it, which may leave
                        // empty bands at the sides or top.
                        canvas.DrawBitmap(footerImage, info.Rect, BitmapStretch.Uniform, BitmapAlignment.Center, BitmapAlignment.Center, paint);
                    }
                }
                else
                {
                    using (var paint = new SKPaint())
                    {
                        paint.ColorFilter = SKColorFilter.CreateColorMatrix(new float[] { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 });
                        paint.FilterQuality = SKFilterQuality.High;
                        canvas.DrawBitmap(footerImage, info.Rect, BitmapStretch.Uniform, BitmapAlignment.Center, BitmapAlignment.Center, paint);
                    }
                }
            }
            catch
            {

            }
        }

        private void bntBookMark_Clicked(System.Object sender, System.EventArgs e)
        {
            ShowPopUp();
        }

        private void ShowPopUp()
        {
            // The guard makes repeat taps do nothing while the popup is open, so the animations do
            // not restart.
            if (popuplayout.IsVisible == false)
            {
                // Inside the guard IsVisible is false, so this line always sets it to true.
                popuplayout.IsVisible = popuplayout.IsVisible == true ? false : true;
                // Brings the popup to the front of relContainer so it sits above the page content.
                relContainer.RaiseChild(popuplayout);
                // The scale and fade animations have different names, so both run at once on
                // popuplayout. Over 450 ms the popup grows from half size and its opacity rises
                // from 0.2. This also restores the opacity that hideBookmark left at 0.
                Animation scaleAnimation = new Animation(f => popuplayout.Scale = f, 0.5, 1, Easing.SinInOut);
                scaleAnimation.Commit(popuplayout, "popupScaleAnimation", length: 450, rate: 250);
                Animation fadeAnimation = new Animation(t => popuplayout.Opacity = t, 0.2, 1, Easing.SinInOut);
                fadeAnimation.Commit(popuplayout, "popupFadeAnimation", length: 450, rate: 250);
            }
        }

        /// <summary>
        /// Touch screen event
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(System.Object sender, System.EventArgs e)
        {
            ShowPopUp();
        }

        private async void hideBookmark()
        {
            if (popuplayout.IsVisible == true)
            {
                // Awaits the 350 ms fade to zero opacity before hiding, so the popup visibly fades
                // out. Its opacity stays at 0 until ShowPopUp animates it back.
                await Task.WhenAny(popuplayout.FadeTo(0, 350, Easing.SinInOut));
                popuplayout.IsVisible = popuplayout.IsVisible == true ? false : true;
            }
        }

        private void btnHideBookmark_Clicked(System.Object sender, System.EventArgs e)
        {
            hideBookmark();
        }

        private void btnSaveBookmark_Clicked(System.Object sender, System.EventArgs e)
        {
            // An empty or null name returns at once. Nothing is saved and the popup stays open.
            if(txtBookmarkName.Text == "" || txtBookmarkName.Text == null)
            { return; }

            // The toggle picks the store: a fixed bookmark goes through SaveFixedBookmark, any
            // other through AddBookMark. Both record CurPn as a string.
            if (optBookmarkFixed.IsToggled == true)
            {
                FiexBookmark fixedBookmark = new FiexBookmark();
                fixedBookmark.FixedBookmarkName = txtBookmarkName.Text;
                fixedBookmark.FixedBookmarkPosition = CurPn.ToString();
                App.Database.SaveFixedBookmark(fixedBookmark);
            }
            else
            {
                Bookmark bookmark = new Bookmark();
                bookmark.BookmarkName = txtBookmarkName.Text;
                bookmark.BookmarkPosition = CurPn.ToString();
                App.Database.AddBookMark(bookmark);
            }

            // Resets the name and toggle so the next opening starts blank and non-fixed.
            txtBookmarkName.Text = "";
            optBookmarkFixed.IsToggled = false;
            hideBookmark();
        }

        private void btnFullScreen_Clicked(System.Object sender, System.EventArgs e)
        {
            isFullScreen = !isFullScreen;
            // Calls OnSizeAllocated with the current Width and Height so the layout is rebuilt for
            // the new isFullScreen value.
            OnSizeAllocated(Width, Height); // force a redraw
        }
    }
}
