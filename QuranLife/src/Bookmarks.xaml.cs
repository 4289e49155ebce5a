/*
 * Builds the bookmarks page: on Android it may first show an already loaded interstitial ad, then
 * loads the XAML, sets myAds visibility and the background art from the current user, and binds a
 * BookmarksViewModel that gets this page's Navigation. The back button is raised above its
 * siblings at construction and on every appearance.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MarcTron.Plugin;

namespace QuranLife
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Bookmarks : ContentPage
    {
        public Bookmarks()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                try
                {
                    // Shown only for referral counts below 2; any exception from the ad plugin is
                    // swallowed so the page still builds.
                    if (App.CurAppUser.ReferralCount < 2 && CrossMTAdmob.Current.IsInterstitialLoaded())
                    {
                        CrossMTAdmob.Current.ShowInterstitial();
                    }
                }
                catch (Exception) { }
            }
            InitializeComponent();

            // A count of exactly 2 leaves myAds visible even though no interstitial is shown.
            if (App.CurAppUser.ReferralCount > 2)
            {
                myAds.IsVisible = false;
            }
            else
            {
                myAds.IsVisible = true;
            }
            

            imgAllBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Arts." + App.CurAppUser.Background + ".png", typeof(ReadPage).GetTypeInfo().Assembly);
            BindingContext = new BookmarksViewModel(this.Navigation);

            mainlayout.RaiseChild(btnBack);
        }

        protected override void OnAppearing()
        {
            mainlayout.RaiseChild(btnBack);
            base.OnAppearing();
        }

        private void btnBack_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void SfTabView_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Tab 0 uses the GFixed/WBookmark images; any other index uses the swapped pair.
            if (e.Index == 0)
            {
                lblFixedBookmarks.Source = "GFixed";
                lblBookmarks.Source = "WBookmark";
            }
            else
            {
                lblFixedBookmarks.Source = "WFixed";
                lblBookmarks.Source = "GBookmark";
            }
        }
    }
}
