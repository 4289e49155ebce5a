/*
 * Builds a page and sets its background image from a GIF embedded as a resource.
 */
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuranLife
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page1 : ContentPage
    {
        public Page1()
        {
            InitializeComponent();

            // The resource is looked up in ReadPage's assembly, so the GIF must be embedded there
            // under exactly this name.
            ImgBackground.Source = ImageSource.FromResource("QuranLife.Resources.Images.Pages.p115.gif",
                                                                    typeof(ReadPage).GetTypeInfo().Assembly);





        }
    }
}
