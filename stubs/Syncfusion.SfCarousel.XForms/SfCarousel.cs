// Stand-in for Syncfusion's SfCarousel (Syncfusion.SfCarousel.XForms): one card view per item of ItemsSource,
// built from ItemTemplate.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.SfCarousel.XForms
{
    public class SfCarousel : StackLayout
    {
        DataTemplate itemTemplate;

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfCarousel), null,
            propertyChanged: (b, o, n) => ((SfCarousel)b).Build());

        public SfCarousel()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set { itemTemplate = value; Build(); }
        }
        /// <summary>
        /// Stored only: this stub does not bring the selected card forward or scale the others, as
        /// Syncfusion's carousel does.
        /// </summary>
        public int SelectedIndex { get; set; }
        public double ItemWidth { get; set; } = 150;
        public double ItemHeight { get; set; } = 300;

        void Build()
        {
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                var view = (View)ItemTemplate.CreateContent();
                view.BindingContext = item;
                view.WidthRequest = ItemWidth;
                view.HeightRequest = ItemHeight;
                Children.Add(view);
            }
        }
    }
}
