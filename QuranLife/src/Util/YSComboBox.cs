/*
 * Adds nothing to the Syncfusion SfComboBox it derives from.
 */
using Syncfusion.XForms.ComboBox;

namespace QuranLife.Util
{
    public class YSComboBox : SfComboBox
    {
    }
}
