/*
 * Lays out the reading page for the allocated size, moves between page images and draws the
 * current page with SkiaSharp, with an optional night filter. Page changes from the buttons and
 * swipes all follow one order. They dispose the old bitmap, call getPn with +1 or -1 to build the
 * resource name, and refresh the labels from CurPn. Unless isFromFixed is set, they save CurPn as
 * the bookmark, then invalidate the canvases so ImgZoom_PaintSurface redraws from the shared
 * bitmap field. Night mode flips isNightMode, which the paint handler reads to choose its colour
 * matrix.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Reflection;

using QuranLife.Model;
using QuranLife.Util;
using Xamarin.Essentials;

namespace QuranLife
{
	public partial class ReadPage : ContentPage
	{
		protected override void OnSizeAllocated (double width, double allocatedHeight)
		{
			// Setting size requests below can start another allocation pass, so a call that
			// arrives while one is running returns at once instead of recursing.
			if (InSizeAllocated) {
				return;
			}
			double height = allocatedHeight;
			InSizeAllocated = true;
			// On iOS the content gets 25 units less height and BoxSaveArea takes 20; on other
			// platforms that box collapses to zero.
			if (Device.RuntimePlatform == Device.iOS) {
				height = allocatedHeight - 25;
				BoxSaveArea.HeightRequest = 20;
			} else {
				BoxSaveArea.HeightRequest = 0;
			}
			base.OnSizeAllocated (width, height);
			GC.Collect ();
			try {
				_width = width;
				_height = height;

				// Landscape: the border is sized from the width alone, e.g. width 800 gives a
				// border of 800 by 1280 and an image of 720 by 1203.2. The scroll view scrolls
				// both ways without clipping so the tall page can be panned.
				if (width > height) {
					imgBorder.WidthRequest = width;
					imgBorder.HeightRequest = width * 1.6;
					ImgZoom.WidthRequest = width - width * 0.1;
					ImgZoom.HeightRequest = imgBorder.HeightRequest - imgBorder.HeightRequest * 0.06;

					imgBorderBack.WidthRequest = imgBorder.WidthRequest;
					imgBorderBack.HeightRequest = imgBorder.HeightRequest;
	
					imgFooter.WidthRequest = ImgZoom.WidthRequest;
					imgFooter.HeightRequest = 35;
					scrollview.HeightRequest = height - 145;
					scrollview.Orientation = ScrollOrientation.Both;
					scrollview.IsClippedToBounds = false;
	
					imgBorder.IsVisible = true;
					imgBorderBack.IsVisible = true;
	
	
					BoundsConstraint constraint1 = BoundsConstraint.FromExpression (() => new Rectangle (((imgBorder.WidthRequest) * 0.05), ((imgBorder.WidthRequest) * 0.05), ImgZoom.WidthRequest, ImgZoom.HeightRequest));
					RelativeLayout.SetBoundsConstraint (ImgZoom, constraint1);
				} else {
					// A fixed-size layout is used only when the height is above this threshold;
					// otherwise the sizes follow the allocation, e.g. 400 by 800 gives a scroll
					// view of 400 by 645 and a border of 400 by 650.
					if (height > 84006) {
						ImgZoom.HeightRequest = 1128 * 0.75;
						ImgZoom.WidthRequest = 880 * 0.6;
						imgBorder.HeightRequest = 1222 * 0.75;
						imgBorder.WidthRequest = 996 * 0.6;
	
						BoundsConstraint constraint1 = BoundsConstraint.FromExpression (() => new Rectangle (((scrollview.WidthRequest) * 0.048), ((scrollview.WidthRequest) * 0.048), ImgZoom.WidthRequest, ImgZoom.HeightRequest));
						RelativeLayout.SetBoundsConstraint (ImgZoom, constraint1);
	
					} else {
						scrollview.WidthRequest = width;
						scrollview.HeightRequest = height - 155;
						imgBorder.WidthRequest = width;
						imgBorder.HeightRequest = height - 150;
	
	
						grdall.RowDefinitions [2].Height = 35;
						scrollview.Orientation = ScrollOrientation.Vertical;
						scrollview.IsClippedToBounds = true;
						BoundsConstraint constraint1 = BoundsConstraint.FromExpression (() => new Rectangle (((imgBorder.WidthRequest) * 0.048), ((imgBorder.WidthRequest) * 0.048), ImgZoom.WidthRequest, ImgZoom.HeightRequest));
						RelativeLayout.SetBoundsConstraint (ImgZoom, constraint1);
	
					}
	
					// Full screen is handled only in portrait: the border is hidden and the page
					// image takes the whole width and the height less 70.
					if (isFullScreen) {
	
						imgBorder.IsVisible = false;
						imgBorderBack.IsVisible = false;
						grdall.RowDefinitions [2].Height = 0;
						ImgZoom.WidthRequest = width;
						ImgZoom.HeightRequest = height - 70;
						BoundsConstraint constraint1 = BoundsConstraint.FromExpression (() => new Rectangle (0, 0, ImgZoom.WidthRequest, ImgZoom.HeightRequest));
						RelativeLayout.SetBoundsConstraint (ImgZoom, constraint1);
					} else {
						imgBorderBack.WidthRequest = imgBorder.WidthRequest;
						imgBorderBack.HeightRequest = imgBorder.HeightRequest;
	
						imgBorder.IsVisible = true;
						imgBorderBack.IsVisible = true;
						grdall.RowDefinitions [2].Height = 35;
						// With a 400 by 650 border this gives an image of 360 by 610 and a footer
						// of 360 by about 24.4, keeping the footer at a fixed width-to-height
						// ratio.
						ImgZoom.WidthRequest = width - width * 0.1;
						ImgZoom.HeightRequest = imgBorder.HeightRequest - width * 0.1;
	
						imgFooter.WidthRequest = ImgZoom.WidthRequest;
						imgFooter.HeightRequest = (ImgZoom.WidthRequest / 14.764);
					}
	
				
				}
	
				// Both tall buttons are an eighth of the width and start 50 down. For width 400
				// the next button sits at x 340 and the back button at x 280, side by side near
				// the right edge.
				btntallNext.WidthRequest = width / 8;
				btntallNext.HeightRequest = height - 100;
				btntallNext.AnchorX = 0;
				btntallNext.AnchorY = 0;
				btntallNext.Position = new Point (width - (width / 8) - (2 * 5), 50);
	
				btntallBack.HeightRequest = height - 100;
				btntallBack.WidthRequest = width / 8;
				btntallBack.AnchorX = 0;
				btntallBack.AnchorY = 0;
				btntallBack.Position = new Point (width - (width / 4) - (4 * 5), 50);
	
				// RaiseChild moves a child to the top of the drawing order, so after these calls
				// the next button lies above the back button, which lies above the page and its
				// border.
				relContainer.RaiseChild (imgBorder);
				relContainer.RaiseChild (ImgZoom);
				relContainer.RaiseChild (btntallBack);
				relContainer.RaiseChild (btntallNext);
					
				scrollview.ScrollToAsync (0, 0, true);
	
			
				// Row heights are set after the branches, so these are the values the grid keeps,
				// e.g. height 800 gives rows of 50, 655, 35 and 60. Any exception in the layout is
				// swallowed, and the guard flag is cleared after the catch so later allocations
				// still run.
				grdall.HeightRequest = height;
				grdall.RowDefinitions [0].Height = 50;
				grdall.RowDefinitions [1].Height = height - (145);
				grdall.RowDefinitions [2].Height = 35;
				grdall.RowDefinitions [3].Height = 60;
			} catch { }
			InSizeAllocated = false;
		}

			

		void NextButtonClicked (object sender, EventArgs e)
		{
			// The old bitmap is disposed before the next page is loaded, so only one page bitmap
			// is held at a time.
			bitmap?.Dispose ();
			bitmap = BitmapExtensions.LoadBitmapResource (
				typeof(ReadPage),
				"QuranLife.Resources.Images.Pages.p" + getPn (1) + ".gif");
			lblSorah.Text = App.Database.GetSorah (CurPn).Sorah; 
			lblPart.Text = App.Database.GetPart (CurPn).Part;
			lblPageNumber.Text = CurPn.ToString ();
			// Pages opened from a fixed position are viewed without moving the user's bookmark.
			if (!isFromFixed) {
				App.CurBookmark.BookmarkPosition = CurPn.ToString ();
				App.Database.SaveBookmark (App.CurBookmark);
			}
			// Invalidating the canvases makes them repaint; ImgZoom_PaintSurface then draws the
			// newly loaded bitmap.
			ImgZoom.InvalidateSurface ();
			imgBorder.InvalidateSurface ();
			imgFooter.InvalidateSurface ();
			scrollview.ScrollToAsync (0, 0, true);
		}

		/// <summary>
		/// Same steps as NextButtonClicked but moving by -1. Unlike the swipe handlers it has no
		/// catch, so a failed load or lookup propagates.
		/// </summary>
		void PerviousButtonClicked (object sender, EventArgs e)
		{
			bitmap?.Dispose ();
			bitmap = BitmapExtensions.LoadBitmapResource (
				typeof(ReadPage),
				"QuranLife.Resources.Images.Pages.p" + getPn (-1) + ".gif");
			lblSorah.Text = App.Database.GetSorah (CurPn).Sorah; 
			lblPart.Text = App.Database.GetPart (CurPn).Part;
			lblPageNumber.Text = CurPn.ToString ();
			if (!isFromFixed) {
				App.CurBookmark.BookmarkPosition = CurPn.ToString ();
				App.Database.SaveBookmark (App.CurBookmark);

			}
			ImgZoom.InvalidateSurface ();
			imgBorder.InvalidateSurface ();
			imgFooter.InvalidateSurface ();
			scrollview.ScrollToAsync (0, 0, true);
		}

		void NightButton_Clicked (object sender, EventArgs e)
		{
			// isWorking drops a second tap while a toggle is still being applied.
			if (isWorking)
				return;
			isWorking = true;
			relContainer.RaiseChild (btnBookMark);
			isNightMode = !isNightMode;
			if (isNightMode) {
				btnNightMode.ImageSource = "NightOn.png";
				btnBack.ImageSource = "NBack.png";
				btnBookMark.ImageSource = "NBookmark.png";
				// The background art resource is reloaded in both modes; the modes differ in the
				// footer bitmap, button icons and the background colours.
				ImgBackground.Source = ImageSource.FromResource ("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo ().Assembly);
				footerImage = BitmapExtensions.LoadBitmapResource (typeof(ReadPage), "QuranLife.Resources.Images.Np5.png");
				imgFooter.BackgroundColor = Color.Transparent;
				stkFooter.BackgroundColor = Color.Transparent;
				scrollview.BackgroundColor = Color.Transparent;
				BackgroundColor = Color.Black;
				imgBorderBack.BackgroundColor = Color.Black;
				lblPart.TextColor = Color.White;
				lblSorah.TextColor = Color.White;
			} else {
				btnNightMode.ImageSource = "NightOff.png";
				btnBack.ImageSource = "Back.png";
				btnBookMark.ImageSource = "Bookmark.png";
				ImgBackground.Source = ImageSource.FromResource ("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo ().Assembly);

				footerImage = BitmapExtensions.LoadBitmapResource (typeof(ReadPage), "QuranLife.Resources.Images.p5.png");
				imgFooter.BackgroundColor = Color.White;
				stkFooter.BackgroundColor = Color.White;
				scrollview.BackgroundColor = Color.Transparent;
				BackgroundColor = Color.Transparent;
				imgBorderBack.BackgroundColor = Color.Transparent;
				lblPart.TextColor = Color.White;
				lblSorah.TextColor = Color.White;


			}
			// The chosen mode is copied to the current user so it matches the page state.
			App.CurAppUser.NightMode = isNightMode;
			ImgZoom.InvalidateSurface ();
			imgBorder.InvalidateSurface ();
			imgFooter.InvalidateSurface ();
			isWorking = false;

		}


		void BackButton_Clicked (object sender, EventArgs e)
		{
			// The screen keep-on setting saved as OriginalScreenLight is restored when leaving by
			// the on-screen back button.
			Navigation.PopAsync ();
			DeviceDisplay.KeepScreenOn = OriginalScreenLight;

		}

		protected override bool OnBackButtonPressed ()
		{
			try {
				// The hardware back button bypasses BackButton_Clicked, so the screen setting is
				// restored here too; a failure must not block navigation.
				DeviceDisplay.KeepScreenOn = OriginalScreenLight;
			} catch {
			}
			return base.OnBackButtonPressed ();
		}

		/// <summary>
		/// A left swipe goes to the previous page (-1) and a right swipe to the next (+1). Errors
		/// are swallowed so a failed swipe leaves the current page shown.
		/// </summary>
		void ZoomScrollView_SwipeLeft (object sender, EventArgs e)
		{
			try {
				bitmap?.Dispose ();
				bitmap = BitmapExtensions.LoadBitmapResource (
					typeof(ReadPage),
					"QuranLife.Resources.Images.Pages.p" + getPn (-1) + ".gif");
				lblSorah.Text = App.Database.GetSorah (CurPn).Sorah; 
				lblPart.Text = App.Database.GetPart (CurPn).Part;
				lblPageNumber.Text = CurPn.ToString ();
				if (!isFromFixed) {
					App.CurBookmark.BookmarkPosition = CurPn.ToString ();
					App.Database.SaveBookmark (App.CurBookmark);

				}
				ImgZoom.InvalidateSurface ();
				imgBorder.InvalidateSurface ();
				imgFooter.InvalidateSurface ();
				scrollview.ScrollToAsync (0, 0, true);
			} catch { }
		}

		void ZoomScrollView_SwipeRight (object sender, EventArgs e)
		{
			try {
				bitmap?.Dispose ();
				bitmap = BitmapExtensions.LoadBitmapResource (
					typeof(ReadPage),
					"QuranLife.Resources.Images.Pages.p" + getPn (1) + ".gif");
				lblSorah.Text = App.Database.GetSorah (CurPn).Sorah; 
				lblPart.Text = App.Database.GetPart (CurPn).Part;
				lblPageNumber.Text = CurPn.ToString ();
				if (!isFromFixed) {
					App.CurBookmark.BookmarkPosition = CurPn.ToString ();
					App.Database.SaveBookmark (App.CurBookmark);
				}
				ImgZoom.InvalidateSurface ();
				imgBorder.InvalidateSurface ();
				imgFooter.InvalidateSurface ();
				scrollview.ScrollToAsync (0, 0, true);
			} catch { }
		}

		void TapGestureRecognizer_Tapped (object sender, EventArgs e)
		{
			// Each tap toggles clipping, letting the page image draw beyond the scroll view's
			// bounds or not.
			scrollview.IsClippedToBounds = !scrollview.IsClippedToBounds;
		}

		void ImgZoom_PaintSurface (object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
		{
			try {
				// Nothing is drawn, not even a clear, until a page bitmap has been loaded.
				if (bitmap == null)
					return;
				var imageInfo = e.Info;
				var surface = e.Surface;
				SkiaSharp.SKCanvas canvas = surface.Canvas;
				canvas.Clear ();
				// The night matrix negates each colour channel and adds alpha, so an opaque pixel
				// becomes 1-R, 1.1-G and 1-B, turning dark text light.
				if (isNightMode) {
					using (var paint = new SkiaSharp.SKPaint ()) {
						
						
						paint.ColorFilter = SkiaSharp.SKColorFilter.CreateColorMatrix (new float[] {
							-1, 0, 0, 1, 0,
							0, -1, 0, 1.1f, 0,
							0, 0, -1, 1, 0,
							1f, 1f, 1f, 1f, 0
						});
						paint.FilterQuality = SkiaSharp.SKFilterQuality.High;


						// The bitmap is stretched to fill the whole canvas rectangle, so its
						// aspect ratio follows the ImgZoom size requests set in OnSizeAllocated.
						canvas.DrawBitmap (
							bitmap,
							imageInfo.Rect,
							BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center,
							paint);
					}
				} else {
					using (var paint = new SkiaSharp.SKPaint ()) {
						// In day mode the identity matrix passes every channel through unchanged.
						paint.ColorFilter = SkiaSharp.SKColorFilter.CreateColorMatrix (new float[] {
							1, 0, 0, 0, 0,
							0, 1, 0, 0, 0,
							0, 0, 1, 0, 0,
							0, 0, 0, 1, 0
						});
						paint.FilterQuality = SkiaSharp.SKFilterQuality.High;


						canvas.DrawBitmap (
							bitmap,
							imageInfo.Rect,
							BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center,
							paint);
	
					}
				}

			} catch { }
		}
	}
}
