// Stand-in for Syncfusion's SfEffectsView (Syncfusion.Core.XForms): a content view that shows touch effects.
using Xamarin.Forms;

namespace Syncfusion.XForms.EffectsView
{
    public enum SfEffects
    {
        None,
        Selection
    }

    public class SfEffectsView : ContentView
    {
        public static readonly BindableProperty TouchDownEffectsProperty = BindableProperty.Create(nameof(TouchDownEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.None);

        public SfEffects TouchDownEffects { get => (SfEffects)GetValue(TouchDownEffectsProperty); set => SetValue(TouchDownEffectsProperty, value); }
    }
}
