/*
 * Shows one numbered page, clamped here to 1–604, as Skia bitmaps loaded from embedded resources,
 * with a frame and footer. The constructor parses the page number and labels the page with its
 * sorah and part from the database. It keeps the screen on and styles the controls for night or
 * day mode. While the page is shown it messages that landscape is allowed, and on leaving that it
 * is prevented. getPn steps and clamps the shared current page.
 */
using Firebase.Storage;
using Newtonsoft.Json;
using QuranLife.Data;
using QuranLife.Model;
using QuranLife.Util;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SQLite;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using System;
using System.Collections.Concurrent;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuranLife
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReadPage : ContentPage
    {
        double _width = 0;
        double _height = 0;
        Boolean isNightMode = false;
        Boolean isFromFixed = false;

        /// <summary>
        /// Holds the KeepScreenOn value from before the constructor forces it on.
        /// </summary>
        bool OriginalScreenLight = false;

        /// <summary>
        /// Page image; borderimg follows the user's Frame setting, and footerImage is replaced per
        /// night or day mode.
        /// </summary>
        SkiaSharp.SKBitmap bitmap;
        SkiaSharp.SKBitmap borderimg;
        SkiaSharp.SKBitmap footerImage;
        /// <summary>
        /// Current page number, stepped by getPn and kept within minpage..maxpage there.
        /// </summary>
        int CurPn = 0;
        const int maxpage = 604;
        const int minpage = 1;

        bool isWorking = false;
        Boolean InSizeAllocated = false;

        bool isFullScreen = false;

        public ReadPage(string pn, bool fromFixed)
        {
            InitializeComponent();

            // Above 846 units of height the scroll view scrolls both ways instead of one.
            if (Height > 846)
            {
                scrollview.Orientation = Xamarin.Forms.ScrollOrientation.Both;
            }

            _width = Width;
            _height = Height;
            isNightMode = App.CurAppUser.NightMode;

            isFromFixed = fromFixed;


            // Convert.ToInt32 throws on non-numeric text, and a null pn gives 0, which is not
            // clamped here.
            CurPn = Convert.ToInt32(pn);

            // Sorah and part names are looked up by page number, so each page shows its own
            // headings.
            var sora = App.Database.GetSorah(CurPn);
            lblSorah.Text = sora.Sorah;
            lblPageNumber.Text = CurPn.ToString();
            var part = App.Database.GetPart(CurPn);
            lblPart.Text = part.Part;
            // Saved before forcing the screen on so the earlier state is kept.
            OriginalScreenLight = DeviceDisplay.KeepScreenOn;
            DeviceDisplay.KeepScreenOn = true;

            // The resource name is built from the page number, e.g. page 12 loads
            // "...Pages.p12.gif".
            bitmap = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.Pages.p" + CurPn.ToString() + ".gif");
            borderimg = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.Frames." + App.CurAppUser.Frame + ".png");
            footerImage = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.p5.png");
            bntNext.ImageSource = "NReadingNext.png";
            bntBack.ImageSource = "NReadingBack.png";
            ImgBackground.BackgroundColor = Color.White;

            // Night mode uses N-prefixed icons, the Np5 footer and a black page background; both
            // modes share the art background and white labels.
            if (isNightMode)
            {
                btnNightMode.ImageSource = "NightOn.png";
                btnBack.ImageSource = "NBack.png";
                btnBookMark.ImageSource = "NBookmark.png";
                ImgBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo().Assembly);
                footerImage = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.Np5.png");

                imgFooter.BackgroundColor = Color.Transparent;
                stkFooter.BackgroundColor = Color.Transparent;
                scrollview.BackgroundColor = Color.Transparent;
                BackgroundColor = Color.Black;

                imgBorderBack.BackgroundColor = Color.Black;

                lblPart.TextColor = Color.White;
                lblSorah.TextColor = Color.White;
            }
            else
            {
                btnNightMode.ImageSource = "NightOff.png";
                btnBack.ImageSource = "Back.png";
                btnBookMark.ImageSource = "Bookmark.png";
                ImgBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo().Assembly);
                footerImage = BitmapExtensions.LoadBitmapResource(typeof(ReadPage), "QuranLife.Resources.Images.p5.png");

                imgFooter.BackgroundColor = Color.White;
                stkFooter.BackgroundColor = Color.White;
                scrollview.BackgroundColor = Color.Transparent;
                BackgroundColor = Color.Transparent;

                imgBorderBack.BackgroundColor = Color.Transparent;

                lblPart.TextColor = Color.White;
                lblSorah.TextColor = Color.White;
            }

            // Raising these buttons puts them on top of the layout's other children so they are
            // not covered.
            relContainer.RaiseChild(btntallNext);
            relContainer.RaiseChild(btnBookMark);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Any exception from sending is swallowed so the page still appears.
            try
            {
                MessagingCenter.Send<ReadPage>(this, "AllowLandscape");
            }
            catch { }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the AllowLandscape message sent in OnAppearing.
            MessagingCenter.Send<ReadPage>(this, "PreventLandscape");
        }
        private string getPn(int stp)
        {
            // Moves CurPn itself, not a copy, then clamps it: 603 with step 5 becomes 604, and 2
            // with step -3 becomes 1.
            CurPn += stp;
            if (CurPn < minpage) { CurPn = minpage; }

            if (CurPn > maxpage) { CurPn = maxpage; }

            return (CurPn.ToString());
        }
    }
}
