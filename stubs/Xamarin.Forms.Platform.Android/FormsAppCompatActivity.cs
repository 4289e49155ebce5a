// Stand-in for Xamarin.Forms' Android activity: LoadApplication shows the application's main page in the window,
// follows MainPage changes and navigation (Appearing and Disappearing), lays the page out at the window's size,
// creates the renderers registered for its elements (placing those that no other renderer holds), and hands the back
// key to Forms as Android does.
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        PlatformView platformView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Application.SetCurrentApplication(application);
            platformView = new PlatformView(this, application);
            SetContentView(platformView);
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    platformView.ShowTopPage();
            };
            platformView.ShowTopPage();
            application.SendStart();
        }

        public override void OnBackPressed()
        {
            if (application?.MainPage != null && application.MainPage.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        /// <summary>The page on the screen: the top of the main page's navigation stack.</summary>
        public Page CurrentPage => platformView?.TopPage;

        sealed class PlatformView : ViewGroup
        {
            readonly Application application;
            readonly HashSet<Page> enabled = new HashSet<Page>();
            readonly HashSet<NavigationPage> followed = new HashSet<NavigationPage>();

            public PlatformView(Context context, Application application) : base(context)
            {
                this.application = application;
            }

            public Page TopPage { get; private set; }

            Page FindTopPage()
            {
                Page page = application.MainPage;
                if (page != null && enabled.Add(page))
                {
                    Enable(page);
                    page.DescendantAdded += (s, e) => Enable(e.Element);
                }
                while (page is NavigationPage navigation)
                {
                    if (followed.Add(navigation))
                    {
                        navigation.Pushed += (s, e) => ShowTopPage();
                        navigation.Popped += (s, e) => ShowTopPage();
                        navigation.PoppedToRoot += (s, e) => ShowTopPage();
                    }
                    page = navigation.CurrentPage;
                }
                return page;
            }

            /// <summary>
            /// Marks the element's descendants and then the element as shown by the platform, so Forms measures and lays
            /// them out; an element is laid out once it is enabled, and by then its content is ready.
            /// </summary>
            static void Enable(Element element)
            {
                foreach (var child in ((IElementController)element).LogicalChildren.ToArray())
                    Enable(child);
                if (element is VisualElement visual)
                    visual.IsPlatformEnabled = true;
            }

            public void ShowTopPage()
            {
                var top = FindTopPage();
                if (top == TopPage)
                    return;
                var previous = TopPage;
                TopPage = top;
                previous?.SendDisappearing();
                if (application.MainPage != null && Width > 0)
                    LayoutPage();
                top?.SendAppearing();
            }

            protected override void OnLayout(bool changed, int l, int t, int r, int b) => LayoutPage();

            void LayoutPage()
            {
                if (application.MainPage == null)
                    return;
                application.MainPage.Layout(new Rectangle(0, 0, Width, Height));
                SyncRenderers();
            }

            /// <summary>Creates the registered renderers of the top page's visible elements and places their views on the screen.</summary>
            void SyncRenderers()
            {
                RemoveAllViews();
                if (TopPage != null)
                    AddRenderers(TopPage, 0, 0);
            }

            void AddRenderers(Element element, double x, double y)
            {
                if (element is VisualElement visual)
                {
                    if (!visual.IsVisible)
                        return;
                    if (!(element is Page))
                    {
                        x += visual.X + visual.TranslationX;
                        y += visual.Y + visual.TranslationY;
                    }
                    var renderer = Platform.GetRenderer(visual) ?? (Platform.RegisteredRenderer(visual) != null ? Platform.CreateRendererWithContext(visual, Context) : null);
                    // A view that another renderer holds stays inside it.
                    if (renderer != null && renderer.View.Parent == null)
                    {
                        AddView(renderer.View);
                        renderer.View.Layout((int)x, (int)y, (int)(x + visual.Width), (int)(y + visual.Height));
                    }
                }
                foreach (var child in ((IElementController)element).LogicalChildren)
                    AddRenderers(child, x, y);
            }
        }
    }
}
