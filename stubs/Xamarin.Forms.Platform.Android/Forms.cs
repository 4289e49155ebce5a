// Stand-in for Xamarin.Forms' Android platform: Forms.Init sets Forms up headless on the main looper of the
// Mono.Android stand-in (platform services, phone idiom, Android runtime platform, system resources, and the
// registrar and DependencyService reading the loaded assemblies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>Registers a renderer (target) for an element type (handler).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo(activity);
            // Always the phone idiom here; the library chooses phone or tablet from the device's
            // screen width.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            ExpressionSearch.Default = new AndroidExpressionSearch();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        sealed class AndroidDeviceInfo : DeviceInfo
        {
            readonly Context context;

            public AndroidDeviceInfo(Context context)
            {
                this.context = context;
            }

            Size ScreenSize => context is Android.App.Activity activity
                ? new Size(activity.Window.DecorView.Width, activity.Window.DecorView.Height)
                : Size.Zero;

            public override Size PixelScreenSize => ScreenSize;
            public override Size ScaledScreenSize => ScreenSize;
            /// <summary>
            /// Fixed at 1, so scaled and pixel sizes are equal in this stub; the library uses the
            /// display density and divides the pixel size by it.
            /// </summary>
            public override double ScalingFactor => 1;
        }

        sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary in this stub; the library fills it with its built-in styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>Finds the objects of type T that an expression reads, such as the views a bounds constraint depends on.</summary>
        sealed class AndroidExpressionSearch : ExpressionVisitor, IExpressionSearch
        {
            readonly List<object> results = new List<object>();
            Type targetType;

            public List<T> FindObjects<T>(Expression expression) where T : class
            {
                results.Clear();
                targetType = typeof(T);
                Visit(expression);
                return results.Cast<T>().ToList();
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                if (node.Expression is ConstantExpression constant && node.Member is FieldInfo field)
                {
                    object value = field.GetValue(constant.Value);
                    if (value != null && targetType.IsInstanceOfType(value))
                        results.Add(value);
                }
                return base.VisitMember(node);
            }
        }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        readonly Context context;
        readonly Handler handler = new Handler(Looper.MainLooper);

        public AndroidPlatformServices(Context context)
        {
            this.context = context;
        }

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
        /// <summary>
        /// Always light here; the library reads the night-mode setting of the device configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => handler.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
        }

        /// <summary>
        /// Throws in this stub, where the library gives the application's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on this platform");

        /// <summary>
        /// Only shows a line on the phone; the library starts an Android activity to view the URI.
        /// </summary>
        public void OpenUriAction(Uri uri) => Android.App.SystemUi.Show("open " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback())
                    handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
            }
            handler.PostDelayed(Tick, (long)interval.TotalMilliseconds);
        }

        public void QuitApplication() => (context as Android.App.Activity)?.Finish();

        /// <summary>
        /// What Android's widgets would measure: text runs about half a font size per character and wrap at the
        /// width constraint; buttons and text boxes have touch-sized heights.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            switch (view)
            {
                case Label label:
                    return Text(label.Text ?? label.FormattedText?.ToString(), label.FontSize, widthConstraint, 0, 0);
                case Button button:
                    var text = Text(button.Text, button.FontSize, widthConstraint, 32, 24);
                    double width = Math.Max(text.Request.Width + (button.ImageSource != null ? 48 : 0), 64);
                    return new SizeRequest(new Size(width, Math.Max(text.Request.Height, 48)));
                case InputView _:
                    return new SizeRequest(new Size(double.IsInfinity(widthConstraint) ? 200 : widthConstraint, 48));
                case Switch _:
                    return new SizeRequest(new Size(52, 32));
                default:
                    return new SizeRequest(new Size(48, 48));
            }
        }

        static SizeRequest Text(string text, double fontSize, double widthConstraint, double padX, double padY)
        {
            if (fontSize <= 0)
                fontSize = 14;
            double width = (text?.Length ?? 0) * fontSize * 0.5 + padX;
            int lines = 1;
            if (!double.IsInfinity(widthConstraint) && widthConstraint > padX && width > widthConstraint)
            {
                lines = (int)Math.Ceiling((width - padX) / (widthConstraint - padX));
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, lines * fontSize * 1.3 + padY));
        }

        sealed class AndroidTicker : Ticker
        {
            readonly Handler handler = new Handler(Looper.MainLooper);
            bool enabled;

            protected override void EnableTimer()
            {
                if (enabled)
                    return;
                enabled = true;
                handler.PostDelayed(Tick, 16);
            }

            protected override void DisableTimer() => enabled = false;

            void Tick()
            {
                if (!enabled)
                    return;
                SendSignals(-1);
                if (enabled)
                    handler.PostDelayed(Tick, 16);
            }
        }
    }
}
