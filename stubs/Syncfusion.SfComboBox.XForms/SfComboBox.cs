// Stand-in for Syncfusion's SfComboBox (Syncfusion.SfComboBox.XForms): items from DataSource shown by
// DisplayMemberPath; a change of SelectedItem raises SelectionChanged with the new value.
using System;
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public object Value { get; set; }
    }

    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox), null);
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null,
            propertyChanged: (b, o, n) => ((SfComboBox)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs { Value = n }));

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string DisplayMemberPath { get; set; }

        /// <summary>
        /// This stub ignores these styling settings, and they are not bindable, whereas
        /// Syncfusion's combo box applies them to its text and drop-down.
        /// </summary>
        public bool EnableSelectionIndicator { get; set; }
        public bool IsSelectedItemsVisibleInDropDown { get; set; }
        public string FontFamily { get; set; }
        public string DropDownItemFontFamily { get; set; }
        public double TextSize { get; set; }
        public double DropDownTextSize { get; set; }
        public double DropDownItemHeight { get; set; }
        public double DropDownCornerRadius { get; set; }
        public Color TextColor { get; set; }
        public Color DropDownTextColor { get; set; }
        public Color DropDownBackgroundColor { get; set; }
        public Color SelectedDropDownItemColor { get; set; }
        public Color HighlightedTextColor { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>The text that the box shows for an item: its DisplayMemberPath property, else the item itself.</summary>
        public string GetDisplayText(object item)
        {
            if (item == null)
                return "";
            var property = string.IsNullOrEmpty(DisplayMemberPath) ? null : item.GetType().GetProperty(DisplayMemberPath);
            return (property != null ? property.GetValue(item) : item)?.ToString() ?? "";
        }
    }
}
