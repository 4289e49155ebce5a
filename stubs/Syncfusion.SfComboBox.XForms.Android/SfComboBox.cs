// Stand-in for Syncfusion's native Android combo box: it shows the selected item's text; a click opens the drop-down
// (a popup below the box listing the items) and raises DropDownOpen; a click on an item selects it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Syncfusion.Android.ComboBox
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public int SelectedIndex { get; set; }
    }

    public class SfComboBox : FrameLayout
    {
        readonly PopupWindow popup;
        readonly LinearLayout list;

        public SfComboBox(Context context) : base(context)
        {
            list = new LinearLayout(context);
            popup = new PopupWindow(list);
        }

        public string Text { get; set; } = "";
        public IList<string> DataSource { get; set; } = new List<string>();

        public event EventHandler DropDownOpen;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public PopupWindow GetAutoPopUpWindow() => popup;

        public override bool PerformClick()
        {
            base.PerformClick();
            list.RemoveAllViews();
            for (int i = 0; i < DataSource.Count; i++)
            {
                int index = i;
                var item = new TextView(Context) { Text = DataSource[i] };
                item.Click += (s, e) => Select(index);
                list.AddView(item);
            }
            popup.ShowAsDropDown(this);
            DropDownOpen?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public override bool OnTouchEvent(global::Android.Views.MotionEvent e)
        {
            if (e.ActionMasked == global::Android.Views.MotionEventActions.Up)
                PerformClick();
            return true;
        }

        void Select(int index)
        {
            popup.Dismiss();
            Text = DataSource[index];
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { SelectedIndex = index });
        }

        public override string ToString() => Text;
    }
}
