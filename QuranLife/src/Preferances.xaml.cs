/*
 * Settings page where the user picks a background art and a frame, previews both drawn with
 * SkiaSharp, and saves the choice. The constructor loads the saved art and frame bitmaps from
 * embedded resources and fills both combo boxes. Each selection change swaps the matching bitmap
 * and redraws its canvas. OnSizeAllocated sizes the ad band, frame and preview from the page size,
 * and it shares the isWorking flag with btnSave_Clicked so that layout is skipped while a save
 * runs. Saving writes the choices to the local database and the remote user record, then replaces
 * the main page.
 */
using SkiaSharp;
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
using Newtonsoft.Json;
using QuranLife.Model;
using QuranLife.Util;
using SkiaSharp.Views.Forms;
using Syncfusion.XForms.Buttons;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace QuranLife {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Preferances : ContentPage {
        /// <summary>
        /// Decoded preview images: bitmap is the background art and borderimg is the frame; the
        /// paint handlers read only these fields.
        /// </summary>
        SKBitmap bitmap, borderimg;
        bool isLoaded = false;
        /// <summary>
        /// Set while OnSizeAllocated lays out or btnSave_Clicked saves; each of them returns at
        /// once if it finds the flag already set.
        /// </summary>
        bool isWorking;
        /// <summary>
        /// Returns an empty string, so the art resource path is just the prefix followed by the art
        /// name.
        /// </summary>
        string getNegative() {
            return "";
        }

        public Preferances() {
            if (Device.RuntimePlatform == Device.Android) {
                // Any failure from the ad plugin is swallowed so the page still opens.
                try {
                    // The interstitial is shown only below two referrals, while the banner below
                    // is hidden only above two; with exactly two referrals the banner shows but no
                    // interstitial does.
                    if (App.CurAppUser.ReferralCount < 2) {
                        if (CrossMTAdmob.Current.IsInterstitialLoaded()) {
                            CrossMTAdmob.Current.ShowInterstitial();

                        }
                    }
                } catch (Exception) {

                }
            }
            InitializeComponent();
            if (App.CurAppUser.ReferralCount > 2) {
                myAds.IsVisible = false;
            } else {
                myAds.IsVisible = true;
            }
            // Resource names come from the saved names, so a Background named X loads Arts.X.png;
            // a failed load leaves the field null, and the paint handler then draws nothing.
            try { 
            bitmap = BitmapExtensions.LoadBitmapResource(typeof(ReadPage),
                  "QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png");
                borderimg = BitmapExtensions.LoadBitmapResource(typeof(ReadPage),
                   "QuranLife.Resources.Images.Frames." + App.CurAppUser.Frame + ".png");
            } catch { }
            isLoaded = true;

            cboBackground.DataSource = App.PageArts;
            cboBorder.DataSource = App.PageFrames;
            // FirstOrDefault leaves the combo with no selection when the saved name matches no
            // entry; btnSave_Clicked then keeps the saved name.
            cboBackground.SelectedItem = App.PageArts.Where(t => t.ArtName == App.CurAppUser.Background).FirstOrDefault();
            cboBorder.SelectedItem = App.PageFrames.Where(t => t.FrameName == App.CurAppUser.Frame).FirstOrDefault();
            // Keeps the activity indicator above the other children of the relative layout.
            RelLayout.RaiseChild(styledActivityIndicator);
        }
        protected override bool OnBackButtonPressed() {
            // Replaces the whole navigation root with a new main page instead of popping back to
            // it.
            Application.Current.MainPage = new NavigationPage(new MainPage());
            return base.OnBackButtonPressed();
        }

        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);
            GC.Collect();
            if (isWorking) {
                return;
            }
            // On iOS a 20-unit spacer is shown and 25 is taken off the height before the sizes
            // below are chosen, so a height of 920 becomes 895.
            if (Device.RuntimePlatform == Device.iOS) {
                BoxSaveArea.HeightRequest = 20;
                height = height - 25;
            } else {
                BoxSaveArea.HeightRequest = 0;
            }
            isWorking = true;
            // The ad band height steps with page height: above 900 it is 150, above 650 it is 87,
            // and otherwise 50, pinned full width to the bottom. For example, a height of 700 puts
            // an 87-tall band at y 613.
            if (height > 900) {
                RelativeLayout.SetBoundsConstraint(layoutAds, BoundsConstraint.FromExpression(() => new Rectangle(0, height - 150, width, 150)));
                myAds.HeightRequest = 150;
            } else if (height > 650) {
                RelativeLayout.SetBoundsConstraint(layoutAds, BoundsConstraint.FromExpression(() => new Rectangle(0, height - 87, width, 87)));
                myAds.HeightRequest = 87;
            } else {
                RelativeLayout.SetBoundsConstraint(layoutAds, BoundsConstraint.FromExpression(() => new Rectangle(0, height - 50, width, 50)));
                myAds.HeightRequest = 50;
            }
            // Landscape sizes come from width alone: a width of 800 gives a preview 720 by 1130
            // and a frame 800 by 1205.
            if (width > height) {
                ImgZoom.WidthRequest = width - 80;
                imgBorder.WidthRequest = width;
                ImgZoom.HeightRequest = (width * 1.6) - 150;
                imgBorder.HeightRequest = (width * 1.6) - 75;
            } else {
                // Portrait: the frame fills the width and the height left after 50 and the ad
                // band, and the preview is inset by 10% of the width. For example, 400 by 800 with
                // an 87 band gives a frame 663 tall and a preview 360 by 623, which the scroll
                // view matches.
                imgBorder.WidthRequest = width;
                // Reads myAds.HeightRequest, so the ad band step above must run first.
                imgBorder.HeightRequest = height - 50 - myAds.HeightRequest;
                ImgZoom.WidthRequest = width - (width * 0.1);
                ImgZoom.HeightRequest = imgBorder.HeightRequest - (width * 0.1);
                scrollview.WidthRequest = ImgZoom.WidthRequest;
                scrollview.HeightRequest = ImgZoom.HeightRequest;
                grdctrls.WidthRequest = ImgZoom.WidthRequest - 40;
                scrollview.Orientation = ScrollOrientation.Both;
                scrollview.IsClippedToBounds = true;
                // Raising the frame and then the indicator keeps the indicator on top of the
                // frame.
                RelLayout.RaiseChild(imgBorder);
                RelLayout.RaiseChild(styledActivityIndicator);
            }
            isWorking = false;
        }

        /// <summary>
        /// Draws the art over the whole canvas rect, passing Fill stretch and centred alignment to
        /// the DrawBitmap helper; with no bitmap loaded the canvas is left untouched.
        /// </summary>
        private void ImgZoom_PaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e) {
            if (bitmap == null) {
                return;
            }
            var info = e.Info;
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            using (var paint = new SkiaSharp.SKPaint()) {
                    paint.ColorFilter =
                        SKColorFilter.CreateColorMatrix(
                        new float[]{
            1, 0, 0, 0 , 0 ,
            0, 1, 0, 0 , 0 ,
            0, 0, 1, 0, 0 ,
            0, 0, 0, 1, 0
                        });
                    paint.FilterQuality = SKFilterQuality.High;

                canvas.DrawBitmap(bitmap, info.Rect, BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center, paint);
            }
        }

        /// <summary>
        /// Same drawing as the art preview, but for the frame bitmap and without the high filter
        /// quality setting.
        /// </summary>
        private void imgBorder_PaintSurface(object sender, SKPaintSurfaceEventArgs e) {
            if (borderimg == null) {
                return;
            }
            var info = e.Info;
            var canvas = e.Surface.Canvas;
            canvas.Clear();
            using (var paint = new SkiaSharp.SKPaint()) {
                        paint.ColorFilter =
                                SKColorFilter.CreateColorMatrix(
                                new float[]{
            1, 0, 0, 0 , 0 ,
            0, 1, 0, 0 , 0 ,
            0, 0, 1, 0, 0 ,
            0, 0, 0, 1, 0
                                });
                canvas.DrawBitmap(borderimg, info.Rect, BitmapStretch.Fill, BitmapAlignment.Center, BitmapAlignment.Center, paint);
            }
        }

        private void cboBackground_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e) {
            var item = (PageArt)e.Value;
            // The previous art bitmap is disposed before the field takes the new one.
            bitmap?.Dispose();
            bitmap = BitmapExtensions.LoadBitmapResource(typeof(ReadPage),
                  "QuranLife.Resources.Images.Arts." + getNegative() + item.ArtName + ".png");
            ImgZoom.InvalidateSurface();
            // Resets the save button's text whenever the art changes.
            btnSave.Text = "حفظ";
        }

        private void cboBorder_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e) {
            var item = (PageFrame)e.Value;
            // The previous frame bitmap is disposed before the field takes the new one.
            borderimg?.Dispose();
            borderimg = BitmapExtensions.LoadBitmapResource(typeof(ReadPage),
                 "QuranLife.Resources.Images.Frames." + item.FrameName + ".png");
            imgBorder.InvalidateSurface();
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            isLoaded = false;
        }

        private void chkNightMode_Toggled(object sender, ToggledEventArgs e) {

            // The frame is redrawn as it is; the art is reloaded from the selected item and
            // redrawn only when an item is selected.
            imgBorder.InvalidateSurface();
            var item = (PageArt)cboBackground.SelectedItem;
            if (item != null) {
                bitmap = BitmapExtensions.LoadBitmapResource(typeof(ReadPage),
                   "QuranLife.Resources.Images.Arts." + getNegative() + item.ArtName + ".png");
                ImgZoom.InvalidateSurface();
            }
        }

        private async void btnSave_Clicked(object sender, EventArgs e) {
            // Ignores repeat taps, or a tap during layout, while isWorking is set.
            if (isWorking) {
                return;
            }
            isWorking = true;
            styledActivityIndicator.IsRunning = true;
            // Disables the page and runs the spinner; the short awaited delays give them a chance
            // to render around the save.
            Content.IsEnabled = false;
            await Task.Delay(500);
            var bkg = (PageArt)cboBackground.SelectedItem;
            var frm = (PageFrame)cboBorder.SelectedItem;
                // A null selection keeps the stored name, so a saved name that matched no combo
                // entry is not blanked.
                App.CurAppUser.Background = bkg?.ArtName ?? App.CurAppUser.Background;
                App.CurAppUser.Frame = frm?.FrameName ?? App.CurAppUser.Frame;
                // The database call's return value becomes the current user, and that record is
                // then sent to the remote store keyed by its device ID.
                App.CurAppUser = App.Database.UpdateUserOptions(App.CurAppUser);
                App.firebaseHelper.UpdateAppUser(App.CurAppUser.DeviceID, App.CurAppUser);
            await Task.Delay(100);

            styledActivityIndicator.IsRunning = false;
            Content.IsEnabled = true;
            isWorking = false;
            // Leaves by installing a new root main page, as the back button does, rather than
            // popping this page.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        private void btnBack_Clicked(object sender, EventArgs e) {
            styledActivityIndicator.IsRunning = true;
            styledActivityIndicator.IsRunning = false;
            // Returns to the root of the navigation stack; the pop is started but not awaited.
            Navigation.PopToRootAsync();
        }

        private void btnListen_Clicked_2(object sender, EventArgs e) {

        }

        void setDyLink() {

        }


        private void btnRemoveFiles_Clicked(object sender, EventArgs e) {
        }

    private async void btnPrivacyPolicy_Clicked(object sender, EventArgs e) {
            await Navigation.PushAsync(new PrivacyPolicy());
        }
        /// <summary>
        /// Asks the links API for a short form of the invitation link, then opens the system share
        /// sheet with the returned short link.
        /// </summary>
        private async void btnShareApp_Clicked(object sender, EventArgs e) {
            try {
                
                string url = App.DeviceInfo.InvitationLink();
                string output = "";
                // The links API's address comes from the setting SHORT_LINKS_API when it is set.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Environment.GetEnvironmentVariable("SHORT_LINKS_API") ?? "https://firebasedynamiclinks.googleapis.com/v1/shortLinks?key=YOUR_FIREBASE_API_KEY");
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";

                using (var streamWriter = new StreamWriter(await httpWebRequest.GetRequestStreamAsync())) {
                    // The request body is a JSON object that holds the long link under
                    // longDynamicLink, built by string concatenation.
                    string json = "{\"longDynamicLink\":\"" + url + "\"}";

                    streamWriter.Write(json);
                }
                // The request is awaited, so the UI thread is not held while it runs; any network,
                // HTTP or parse error is caught below and the share sheet simply never appears.
                var httpResponse = await httpWebRequest.GetResponseAsync();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream())) {

                    output = await streamReader.ReadToEndAsync();

                }

                // The shortLink value of the parsed response becomes the shared URI.
                Root root = JsonConvert.DeserializeObject<Root>(output);
                await Share.RequestAsync(new ShareTextRequest {
                    Uri = root.shortLink
                });
            } catch { }
        }
    }
}
