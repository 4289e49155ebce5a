using Syncfusion.XForms.Buttons;
using QuranLife.Util;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Firebase.Storage;
using QuranLife.Model;
using SQLite;
using Xamarin.Essentials;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace QuranLife
{
    public partial class ReadPage : ContentPage
    {
    }
}
