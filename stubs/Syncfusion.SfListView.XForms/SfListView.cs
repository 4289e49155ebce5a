// Stand-in for Syncfusion's SfListView (Syncfusion.SfListView.XForms): one view per item of ItemsSource, built from
// ItemTemplate, for the items that pass DataSource.Filter; it follows changes of an observable source.
using System.Collections;
using System.Collections.Specialized;
using ItemsDataSource = Syncfusion.DataSource.DataSource;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        None,
        Multiple
    }

    /// <summary>
    /// Unlike Syncfusion's list view, this stub does not scroll or reuse item views; every change
    /// rebuilds all of them.
    /// </summary>
    public class SfListView : StackLayout
    {
        DataTemplate itemTemplate;

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public SfListView()
        {
            Spacing = 0;
            DataSource = new ItemsDataSource(RefreshView);
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set { itemTemplate = value; RefreshView(); }
        }
        public double ItemSize { get; set; } = 40;
        /// <summary>
        /// Stored only: this stub offers no item selection in any mode.
        /// </summary>
        public SelectionMode SelectionMode { get; set; }
        public ItemsDataSource DataSource { get; }

        void OnItemsSourceChanged(INotifyCollectionChanged oldSource, INotifyCollectionChanged newSource)
        {
            if (oldSource != null)
                oldSource.CollectionChanged -= OnCollectionChanged;
            if (newSource != null)
                newSource.CollectionChanged += OnCollectionChanged;
            RefreshView();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshView();

        void RefreshView()
        {
            Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                if (DataSource.Filter != null && !DataSource.Filter(item))
                    continue;
                var view = (View)ItemTemplate.CreateContent();
                view.BindingContext = item;
                if (view.HeightRequest < 0)
                    view.HeightRequest = ItemSize;
                Children.Add(view);
            }
        }
    }
}
