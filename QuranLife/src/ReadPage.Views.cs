/*
 * Builds the reading page's view tree in code: a header row, a zoomable page of Skia canvases with
 * transparent side tap zones, a page-navigation footer, and a hidden bookmark popup layered on
 * top.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Syncfusion.XForms.Buttons;
using QuranLife.Util;

namespace QuranLife
{
    public partial class ReadPage : ContentPage
    {
        BoxView BoxSaveArea;
        Image ImgBackground;
        Grid grdall;
        Label lblPart;
        SfButton btnNightMode;
        Label lblSorah;
        SfButton btnBack;
        SfButton bntNext;
        SfButton btnBookMark;
        Label lblPageNumber;
        SfButton bntBack;
        StackLayout stkFooter;
        SKCanvasView imgFooter;
        ZoomScrollView scrollview;
        RelativeLayout relContainer;
        SKCanvasView imgBorder;
        SKCanvasView imgBorderBack;
        SKCanvasView ImgZoom;
        SfButton btntallNext;
        SfButton btntallBack;
        /// <summary>
        /// Starts hidden at scale zero, so showing it needs both IsVisible and Scale changed.
        /// </summary>
        Frame popuplayout;
        Entry txtBookmarkName;
        Switch optBookmarkFixed;
        SfButton btnSaveBookmark;
        SfButton btnHideBookmark;

        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            var pageStack = new StackLayout();
            var pageLayout = new RelativeLayout();

            BoxSaveArea = new BoxView { BackgroundColor = Color.Transparent };
            pageStack.Children.Add(BoxSaveArea);

            ImgBackground = new Image { Aspect = Aspect.AspectFill };
            pageLayout.Children.Add(ImgBackground,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            grdall = new Grid
            {
                BackgroundColor = Color.Transparent,
                RowSpacing = 0
            };
            grdall.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            grdall.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grdall.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            grdall.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            grdall.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grdall.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grdall.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Header: part name, night mode, surah name, back
            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);
            Grid.SetColumnSpan(headerGrid, 3);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });

            lblPart = new Label
            {
                Text = "الجزء الخامس عشر",
                FontFamily = "Texts",
                FontSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(lblPart, 0);
            Grid.SetColumn(lblPart, 0);
            headerGrid.Children.Add(lblPart);

            btnNightMode = new SfButton
            {
                ShowIcon = true,
                ImageSource = "NightOn.png",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                ImageWidth = 50
            };
            Grid.SetRow(btnNightMode, 0);
            Grid.SetColumn(btnNightMode, 1);
            btnNightMode.Clicked += NightButton_Clicked;
            headerGrid.Children.Add(btnNightMode);

            lblSorah = new Label
            {
                FontFamily = "Texts",
                FontSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(lblSorah, 0);
            Grid.SetColumn(lblSorah, 2);
            headerGrid.Children.Add(lblSorah);

            btnBack = new SfButton
            {
                ShowIcon = true,
                ImageSource = "Back.png",
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                ImageWidth = 50
            };
            Grid.SetRow(btnBack, 0);
            Grid.SetColumn(btnBack, 3);
            btnBack.Clicked += BackButton_Clicked;
            headerGrid.Children.Add(btnBack);

            grdall.Children.Add(headerGrid);

            // Footer: next, bookmark / page number, previous
            bntNext = new SfButton
            {
                ShowIcon = true,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                ImageWidth = 50
            };
            Grid.SetRow(bntNext, 3);
            Grid.SetColumn(bntNext, 0);
            bntNext.Clicked += NextButtonClicked;
            grdall.Children.Add(bntNext);

            btnBookMark = new SfButton
            {
                ShowIcon = true,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                ImageWidth = 60,
                WidthRequest = 80,
                ImageSource = "Bookmark.png",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(btnBookMark, 3);
            Grid.SetColumn(btnBookMark, 1);
            btnBookMark.Clicked += bntBookMark_Clicked;
            grdall.Children.Add(btnBookMark);

            lblPageNumber = new Label
            {
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0, 0, 10, 7),
                FontFamily = "Texts",
                WidthRequest = 60,
                HeightRequest = 60,
                FontSize = 15,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(lblPageNumber, 3);
            Grid.SetColumn(lblPageNumber, 1);
            var pageNumberTap = new TapGestureRecognizer();
            pageNumberTap.Tapped += TapGestureRecognizer_Tapped_1;
            lblPageNumber.GestureRecognizers.Add(pageNumberTap);
            grdall.Children.Add(lblPageNumber);

            bntBack = new SfButton
            {
                ShowIcon = true,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                ImageWidth = 50
            };
            Grid.SetRow(bntBack, 3);
            Grid.SetColumn(bntBack, 2);
            bntBack.Clicked += PerviousButtonClicked;
            grdall.Children.Add(bntBack);

            stkFooter = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(stkFooter, 2);
            Grid.SetColumnSpan(stkFooter, 3);
            imgFooter = new SKCanvasView
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            imgFooter.PaintSurface += imgFooter_PaintSurface;
            stkFooter.Children.Add(imgFooter);
            grdall.Children.Add(stkFooter);

            // Zoomable page area
            scrollview = new ZoomScrollView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            scrollview.SetValue(ZoomScrollView.MinimumZoomScaleProperty, 1f);
            scrollview.SetValue(ZoomScrollView.MaximumZoomScaleProperty, 3f);
            Grid.SetRow(scrollview, 1);
            Grid.SetColumn(scrollview, 0);
            Grid.SetColumnSpan(scrollview, 3);
            scrollview.SwipeLeft += ZoomScrollView_SwipeLeft;
            scrollview.SwipeRight += ZoomScrollView_SwipeRight;

            relContainer = new RelativeLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            imgBorder = new SKCanvasView();
            imgBorder.PaintSurface += imgBorder_PaintSurface;
            relContainer.Children.Add(imgBorder,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0),
                yConstraint: Constraint.RelativeToParent(parent => parent.Height * 0));

            imgBorderBack = new SKCanvasView();
            relContainer.Children.Add(imgBorderBack,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0),
                yConstraint: Constraint.RelativeToParent(parent => parent.Width * 0));

            ImgZoom = new SKCanvasView();
            ImgZoom.PaintSurface += ImgZoom_PaintSurface;
            var zoomTap = new TapGestureRecognizer();
            zoomTap.Tapped += TapGestureRecognizer_Tapped;
            ImgZoom.GestureRecognizers.Add(zoomTap);
            relContainer.Children.Add(ImgZoom,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0),
                yConstraint: Constraint.RelativeToParent(parent => parent.Width * 0));

            btntallNext = new SfButton
            {
                BackgroundColor = Color.Transparent,
                Text = "",
                ShowIcon = false
            };
            btntallNext.Clicked += NextButtonClicked;
            relContainer.Children.Add(btntallNext,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0),
                yConstraint: Constraint.RelativeToParent(parent => parent.Height * 0.03),
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width * 0.2),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            btntallBack = new SfButton
            {
                BackgroundColor = Color.Transparent,
                Text = "",
                ShowIcon = false
            };
            btntallBack.Clicked += PerviousButtonClicked;
            relContainer.Children.Add(btntallBack,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0.8),
                yConstraint: Constraint.RelativeToParent(parent => parent.Height * 0.03),
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width * 0.2),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            scrollview.Content = relContainer;
            grdall.Children.Add(scrollview);

            pageLayout.Children.Add(grdall,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            // Bookmark popup
            popuplayout = new Frame
            {
                HasShadow = true,
                IsVisible = false,
                Scale = 0,
                WidthRequest = 200,
                HeightRequest = 240,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.White
            };

            var popupGrid = new Grid();
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });

            var popupTitle = new Label
            {
                Text = "حفظ اشارة مرجعية",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 20
            };
            Grid.SetRow(popupTitle, 0);
            Grid.SetColumn(popupTitle, 0);
            Grid.SetColumnSpan(popupTitle, 2);
            popupGrid.Children.Add(popupTitle);

            var fixedLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = "ثابتة"
            };
            Grid.SetRow(fixedLabel, 2);
            Grid.SetColumn(fixedLabel, 1);
            popupGrid.Children.Add(fixedLabel);

            txtBookmarkName = new Entry { Placeholder = "اسم الاشارةالمرجعية" };
            Grid.SetRow(txtBookmarkName, 1);
            Grid.SetColumn(txtBookmarkName, 0);
            Grid.SetColumnSpan(txtBookmarkName, 2);
            popupGrid.Children.Add(txtBookmarkName);

            optBookmarkFixed = new Switch();
            Grid.SetRow(optBookmarkFixed, 2);
            Grid.SetColumn(optBookmarkFixed, 0);
            popupGrid.Children.Add(optBookmarkFixed);

            var popupButtonColor = Color.FromRgb(178, 148, 67);
            var popupButtonTextColor = Color.FromRgb(255, 246, 236);

            btnSaveBookmark = new SfButton
            {
                BackgroundColor = popupButtonColor,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = popupButtonTextColor,
                Text = "حفظ"
            };
            Grid.SetRow(btnSaveBookmark, 3);
            Grid.SetColumn(btnSaveBookmark, 1);
            btnSaveBookmark.Clicked += btnSaveBookmark_Clicked;
            popupGrid.Children.Add(btnSaveBookmark);

            btnHideBookmark = new SfButton
            {
                BackgroundColor = popupButtonColor,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = popupButtonTextColor,
                Text = "الغاء"
            };
            Grid.SetRow(btnHideBookmark, 3);
            Grid.SetColumn(btnHideBookmark, 0);
            btnHideBookmark.Clicked += btnHideBookmark_Clicked;
            popupGrid.Children.Add(btnHideBookmark);

            popuplayout.Content = popupGrid;
            pageLayout.Children.Add(popuplayout,
                xConstraint: Constraint.RelativeToParent(parent => parent.Width * 0.2),
                yConstraint: Constraint.RelativeToParent(parent => parent.Height * 0.5));

            pageStack.Children.Add(pageLayout);
            Content = pageStack;
        }
    }
}
