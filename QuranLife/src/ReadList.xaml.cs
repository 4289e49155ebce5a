/*
 * Shows a searchable list of sorahs over a background image chosen by the user's settings, with an
 * ad banner row sized to the page height. The constructor sets the view model and the ad
 * visibility that OnSizeAllocated reads when splitting the grid rows. Each search-text change
 * stores the search bar and reapplies FilterSorah to the list's data source.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reflection;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

using Syncfusion.ListView.XForms;

namespace QuranLife
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReadList : ContentPage
    {
        SearchBar searchBar = null;
        public ReadList()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Any exception from the ad plugin is caught and ignored, so the page is still
                // built.
                try
                {
                    if (App.CurAppUser.ReferralCount < 2)
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.IsInterstitialLoaded();
                    }
                }
                catch (Exception)
                {
                }
            }
            InitializeComponent();



            // Builds an embedded resource name from the user's Background value and loads it from
            // the assembly that holds ReadPage.
            imgAllBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo().Assembly);






            BindingContext = new ReadListViewModel(this);
            // Brings the back button, then the activity indicator, to the front so they draw above
            // the other children.
            mainlayout.RaiseChild(btnBack);
            mainlayout.RaiseChild(styledActivityIndicator);
            // Ads are hidden only when ReferralCount exceeds 2, so a count of exactly 2 still
            // shows the banner.
            if (App.CurAppUser.ReferralCount > 2)
            {
                myAds.IsVisible = false;
            }
            else
            {
                myAds.IsVisible = true;
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            grdLayout.HeightRequest = height;
            if (myAds.IsVisible == false)
            {
                grdLayout.RowDefinitions[0].Height = height;
                grdLayout.RowDefinitions[1].Height = 0;
            }
            else
            {
                // The ad height steps with page height: for height 800 the ad gets 87, leaving 713
                // for the content row.
                int adHeight = 0;
                if (height > 900)
                {
                    adHeight = 150;
                }
                else if (height > 650)
                {
                    adHeight = 87;
                }
                else
                {
                    adHeight = 50;
                }
                grdLayout.RowDefinitions[0].Height = height - adHeight;
                grdLayout.RowDefinitions[1].Height = adHeight;
                myAds.HeightRequest = adHeight;
            }

        }




        private void filterText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Kept in a field so FilterSorah can read the current text later.
            searchBar = sender as SearchBar;
            if (this.SorahlistView.DataSource != null)
            {
                this.SorahlistView.DataSource.Filter = (o) => this.FilterSorah(o);
                this.SorahlistView.DataSource.RefreshFilter();
            }
        }
        /// <summary>
        /// Treats a missing search bar or null text as a match, and replaces three alef forms with
        /// a bare alef on both sides before a case-insensitive substring test, so empty text
        /// matches every sorah.
        /// </summary>
        private bool FilterSorah(object obj)
        {
            if (searchBar == null || searchBar.Text == null)
            {
                return true;
            }
            else if ((obj as ReadListSorahModel).Sorah.Replace("أ", "ا").Replace("آ", "ا").Replace("إ", "ا").ToLower().Contains(searchBar.Text.Replace("أ", "ا").Replace("آ", "ا").Replace("إ", "ا").ToLower()))
            {
                return true;
            }
            return false;
        }


        private void btnBack_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void SfTabView_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Tab 0 and every other tab set the two label images to opposite pairs.
            if (e.Index == 0)
            {
                lblSorah.Source = "WSorah";
                lblPart.Source = "GPart";
            }
            else
            {
                lblSorah.Source = "GSorah";
                lblPart.Source = "WPart";
            }
        }
    }
}
