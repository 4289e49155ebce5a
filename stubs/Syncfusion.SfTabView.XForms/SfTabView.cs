// Stand-in for Syncfusion's SfTabView (Syncfusion.SfTabView.XForms): a header row over the selected tab's content;
// a tap on a header selects its tab and raises SelectionChanged.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public int Index { get; set; }
    }

    public class SelectionIndicatorSettings : BindableObject
    {
        public Color Color { get; set; }
    }

    public class SfTabItem : BindableObject
    {
        public View HeaderContent { get; set; }
        public View Content { get; set; }
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        readonly Grid headers = new Grid { ColumnSpacing = 0 };
        readonly Grid body = new Grid { RowSpacing = 0 };
        int selectedIndex;

        public SfTabView()
        {
            Items.CollectionChanged += (s, e) => Build();
            body.RowDefinitions.Add(new RowDefinition { Height = TabHeight });
            body.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            body.Children.Add(headers, 0, 0);
            Content = body;
        }

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();
        /// <summary>
        /// Ignored by this stub: every header gets an equal share of the width, whatever this count
        /// is.
        /// </summary>
        public int VisibleHeaderCount { get; set; }
        /// <summary>
        /// Its colour is never read, so this stub draws no selection indicator under the chosen
        /// header, unlike Syncfusion's tab view.
        /// </summary>
        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; } = new SelectionIndicatorSettings();

        public double TabHeight
        {
            get => body.RowDefinitions.Count > 0 ? body.RowDefinitions[0].Height.Value : 48;
            set => body.RowDefinitions[0].Height = value;
        }

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (value == selectedIndex || value < 0 || value >= Items.Count)
                    return;
                selectedIndex = value;
                ShowSelected();
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { Index = value });
            }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        void Build()
        {
            headers.Children.Clear();
            headers.ColumnDefinitions.Clear();
            for (int i = body.Children.Count - 1; i > 0; i--)
                body.Children.RemoveAt(i);
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                var item = Items[i];
                headers.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var header = item.HeaderContent ?? new Label();
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => SelectedIndex = index;
                header.GestureRecognizers.Add(tap);
                headers.Children.Add(header, i, 0);
                if (item.Content != null)
                    body.Children.Add(item.Content, 0, 1);
            }
            ShowSelected();
        }

        void ShowSelected()
        {
            for (int i = 0; i < Items.Count; i++)
                if (Items[i].Content != null)
                    Items[i].Content.IsVisible = i == selectedIndex;
        }
    }
}
