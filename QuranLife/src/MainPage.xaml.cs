/*
 * Builds the home page: a three-item carousel whose items each open a different page, and a banner
 * ad pinned to the bottom of the screen. MainPage sets the user's background image and binds a
 * CarouselViewModel, whose CarouselModel items share the page so that their ClickCommand can show
 * the page's activity indicator and push the chosen page. Ad visibility depends on the user's
 * referral count. The banner's height and position are set from the page height in OnAppearing and
 * again on each size change.
 */
using Syncfusion.SfCarousel.XForms;
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using MarcTron.Plugin;

namespace QuranLife
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            this.InitializeComponent();

            try
            {
                // The resource name is built from the user's Background value. If loading throws,
                // the empty catch leaves the image source as it was.
                this.imgAllBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo().Assembly);
            }
            catch { }

            // The view model is created after InitializeComponent, because it needs the named
            // carousel and the page.
            this.BindingContext = new CarouselViewModel(this.carousel, this);

            // Items are added in the order Index 2, 1, 0, so position 2 is the item with Index 0
            // (image1.png).
            this.carousel.SelectedIndex = 2;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The banner is hidden only when ReferralCount is above 2. The interstitial loads only
            // below 2, so a count of exactly 2 shows the banner without loading an interstitial.
            if (App.CurAppUser.ReferralCount > 2)
            {
                this.myAds.IsVisible = false;
            }
            else
            {
                this.myAds.IsVisible = true;
            }

            if (App.CurAppUser.ReferralCount < 2)
            {
                CrossMTAdmob.Current.LoadInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            }

            var height = this.Height;
            var width = this.Width;
            // The band height follows the page height: above 900 it is 150, above 650 it is 87,
            // otherwise 50. For example, height 800 gives a band 87 high at y = 713. The lambda
            // captures the current width and height, so the constraint stays fixed until it is set
            // again.
            BoundsConstraint bounds;
            if (height > 900)
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 150, width, 150), null);
                this.myAds.HeightRequest = 150;
            }
            else if (height > 650)
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 87, width, 87), null);
                this.myAds.HeightRequest = 87;
            }
            else
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 50, width, 50), null);
                this.myAds.HeightRequest = 50;
            }
            RelativeLayout.SetBoundsConstraint(this.layoutAds, bounds);

            // Raising the indicator keeps it drawn above the ad layout inside the shared
            // RelativeLayout.
            this.relContainer.RaiseChild(styledActivityIndicator);
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS, items are sized to the page divided by 1.4. For example, a width of 390
                // gives an ItemWidth of 278 after truncation.
                this.carousel.ItemWidth = (int)(width / 1.4);
                this.carousel.ItemHeight = (int)(height / 1.4);

                this.carousel.WidthRequest = width * 4;
            }

            // Size changes reach this page even when another page is on top, so the ad layout is
            // recomputed only while MainPage is current.
            if (!(App.GetCurPage() is MainPage))
                return;

            BoundsConstraint bounds;
            if (height > 900)
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 150, width, 150), null);
                this.myAds.HeightRequest = 150;
            }
            else if (height > 650)
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 87, width, 87), null);
                this.myAds.HeightRequest = 87;
            }
            else
            {
                bounds = BoundsConstraint.FromExpression(() => new Rectangle(0, height - 50, width, 50), null);
                this.myAds.HeightRequest = 50;
            }
            RelativeLayout.SetBoundsConstraint(this.layoutAds, bounds);

            this.relContainer.RaiseChild(styledActivityIndicator);
        }
    }

    public class CarouselModel
    {
        public Command ClickCommand { get; set; }

        #region Constructors
        SfCarousel carousel;
        MainPage Page;
        public CarouselModel(SfCarousel carousel, MainPage page)
        {
            this.carousel = carousel;
            this.Page = page;
            this.ClickCommand = new Command(this.HandleAction);
        }

        bool isWorking = false;
        /// <summary>
        /// The parameter must be a boxed int. Choices 0, 1 and 2 push ReadList, Bookmarks and
        /// Preferances. Any other value only runs the indicator and the delay. The isWorking flag
        /// and the disabled content block further taps until the push finishes. Both are reset only
        /// after the awaited push returns.
        /// </summary>
        private async void HandleAction(object obj)
        {
            if (this.isWorking)
                return;

            int choice = (int)obj;

            // The indicator is looked up by name on the page, because the item holds only a
            // reference to the page.
            var activityIndicator = this.Page.FindByName<ActivityIndicator>("styledActivityIndicator");
            activityIndicator.IsRunning = true;

            this.isWorking = true;
            this.Page.Content.IsEnabled = false;

            await System.Threading.Tasks.Task.Delay(500);

            switch (choice)
            {
                case 0:
                    var readList = new ReadList();
                    await this.Page.Navigation.PushAsync(readList);
                    break;
                case 1:
                    var bookmarks = new Bookmarks();
                    await this.Page.Navigation.PushAsync(bookmarks);
                    break;
                case 2:
                    var preferences = new Preferances();
                    await this.Page.Navigation.PushAsync(preferences);
                    break;
            }

            activityIndicator.IsRunning = false;

            this.Page.Content.IsEnabled = true;

            this.isWorking = false;
        }
        #endregion

        #region Properties
        string _image;
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }
        int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        #endregion
    }

    public class CarouselViewModel
    {
        #region Constructors
        /// <summary>
        /// The three items share the same carousel and page. Each differs only in its image and its
        /// Index.
        /// </summary>
        public CarouselViewModel(SfCarousel carousel, MainPage page)
        {
            this.ImageCollection.Add(new CarouselModel(carousel, page) { Image = "image3.png", Index = 2 });
            this.ImageCollection.Add(new CarouselModel(carousel, page) { Image = "image2.png", Index = 1 });
            this.ImageCollection.Add(new CarouselModel(carousel, page) { Image = "image1.png", Index = 0 });
        }
        #endregion

        #region Property
        List<CarouselModel> imageCollection = new List<CarouselModel>();
        public List<CarouselModel> ImageCollection
        {
            get { return imageCollection; }
            set { imageCollection = value; }
        }
        #endregion
    }
}
