// Stand-in for Syncfusion's Forms renderer of the combo box on Android: the native box shows the element's items
// and selected item; picking an item in the native drop-down sets the element's SelectedItem.
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using FormsComboBox = Syncfusion.XForms.ComboBox.SfComboBox;
using NativeComboBox = Syncfusion.Android.ComboBox.SfComboBox;

namespace Syncfusion.XForms.Android.ComboBox
{
    public class SfComboBoxRenderer : ViewRenderer<FormsComboBox, NativeComboBox>
    {
        public SfComboBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FormsComboBox> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
                return;
            var native = new NativeComboBox(Context);
            native.SelectionChanged += (s, args) => Element.SelectedItem = Items()[args.SelectedIndex];
            SetNativeControl(native);
            UpdateItems();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == FormsComboBox.SelectedItemProperty.PropertyName || e.PropertyName == FormsComboBox.DataSourceProperty.PropertyName)
                UpdateItems();
        }

        object[] Items() => Element.DataSource?.Cast<object>().ToArray() ?? new object[0];

        void UpdateItems()
        {
            Control.DataSource = Items().Select(Element.GetDisplayText).ToList();
            Control.Text = Element.SelectedItem == null ? "" : Element.GetDisplayText(Element.SelectedItem);
        }
    }
}
