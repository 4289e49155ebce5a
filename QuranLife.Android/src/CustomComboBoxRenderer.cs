/*
 * Android renderer for the YSComboBox element that moves the auto-complete popup onto the combo
 * box when the drop-down opens while text is present. OnElementChanged caches the native control
 * and subscribes to DropDownOpen, whose handler checks the text and calls setPopupPosition.
 */
using Android.Content;
using Syncfusion.Android.ComboBox;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(QuranLife.Util.YSComboBox), typeof(QuranLife.Android.CustomComboBoxRenderer))]

namespace QuranLife.Android
{
    public class CustomComboBoxRenderer : Syncfusion.XForms.Android.ComboBox.SfComboBoxRenderer
    {
        SfComboBox nativeComboBox;

        public CustomComboBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Syncfusion.XForms.ComboBox.SfComboBox> e)
        {
            base.OnElementChanged(e);
            nativeComboBox = Control;
            Control.DropDownOpen += Control_DropDownOpen;
        }

        void Control_DropDownOpen(object sender, System.EventArgs e)
        {
            // Null or empty text skips repositioning and leaves the popup where the control placed
            // it.
            if (!string.IsNullOrEmpty(nativeComboBox.Text))
            {
                setPopupPosition();
            }
        }

        void setPopupPosition()
        {
            int[] location = new int[2];
            // Fills the array with the view's screen x then y, in pixels.
            nativeComboBox.GetLocationOnScreen(location);

            int nativeXPos = location[0];
            int nativeYPos = location[1];

            // Top|Start gravity measures the offsets from the screen's top-left, so the popup's
            // corner lands on the combo box's corner.
            nativeComboBox.GetAutoPopUpWindow().ShowAtLocation(nativeComboBox, global::Android.Views.GravityFlags.Top | global::Android.Views.GravityFlags.Start, nativeXPos, nativeYPos);
        }
    }
}
