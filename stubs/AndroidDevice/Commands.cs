// Stand-in for a phone (continued): how a finger reaches the app through its commands, and what the page shows, as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.OS;
using Android.Views;
using Android.Widget;
using MarcTron.Plugin.Controls;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NativeView = Android.Views.View;
using View = Xamarin.Forms.View;

namespace AndroidDevice
{
    /// <summary>A command that the phone cannot carry out, such as a tap on nothing; the app goes on.</summary>
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message)
        {
        }
    }

    public sealed partial class Phone
    {
        /// <summary>
        /// screen · tap TARGET · type TARGET TEXT · toggle TARGET · choose TARGET ITEMTEXT · swipe TARGET left|right ·
        /// pinch TARGET FACTOR · back
        /// </summary>
        void Execute(string command)
        {
            string[] parts = command.Split(new[] { ' ' }, 2);
            string verb = parts[0], rest = parts.Length > 1 ? parts[1] : "";
            switch (verb)
            {
                case "screen":
                    return;
                case "back":
                    activity.OnBackPressed();
                    return;
                case "tap":
                    Tap(Find(rest));
                    return;
                case "toggle":
                    if (!(Find(rest) is Switch toggle))
                        throw new CommandException(rest + " is not a switch");
                    toggle.IsToggled = !toggle.IsToggled;
                    return;
            }
            if (verb != "type" && verb != "choose" && verb != "swipe" && verb != "pinch")
                throw new CommandException("unknown command " + verb);
            // The remaining commands name a target and then one more word or text.
            var (target, argument) = FindWithArgument(rest);
            switch (verb)
            {
                case "type" when target is InputView input:
                    input.Text = argument;
                    break;
                case "choose":
                    Choose(target, argument);
                    break;
                case "swipe":
                    Swipe(target, argument);
                    break;
                case "pinch":
                    Pinch(target, float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                default:
                    throw new CommandException("cannot " + verb + " " + rest);
            }
        }

        (Element, string) FindWithArgument(string text)
        {
            if (Find(text, false) is Element whole)
                return (whole, "");
            string[] words = text.Split(' ');
            for (int i = words.Length - 1; i > 0; i--)
            {
                var element = Find(string.Join(" ", words.Take(i)), false);
                if (element != null)
                    return (element, string.Join(" ", words.Skip(i)));
            }
            throw new CommandException("nothing on the screen is called " + text);
        }

        /// <summary>An x:Name or field of the page, else the first visible element whose text or image file is the target.</summary>
        Element Find(string target, bool required = true)
        {
            var page = CurrentPage;
            if (page.FindByName(target) is Element named && IsShown(named))
                return named;
            for (var type = page.GetType(); type != typeof(Page); type = type.BaseType)
            {
                var field = type.GetField(target, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field?.GetValue(page) is Element element && IsShown(element))
                    return element;
            }
            var found = Elements(page).FirstOrDefault(e => Describe(e) is string text && (text == target || text.EndsWith("." + target)));
            if (found == null && required)
                throw new CommandException("nothing on the screen is called " + target);
            return found;
        }

        static bool IsShown(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement visual && !visual.IsVisible)
                    return false;
            return true;
        }

        static IEnumerable<Element> Elements(Element root)
        {
            if (root is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return root;
            foreach (var child in ((IElementController)root).LogicalChildren)
                foreach (var element in Elements(child))
                    yield return element;
        }

        /// <summary>A native view gets the finger where it is; a Forms element without one gets it from Forms, from the element up.</summary>
        void Tap(Element target)
        {
            if (target is VisualElement visual && Platform.GetRenderer(visual) is IVisualElementRenderer renderer)
            {
                Touch(renderer.View, new[] { (0.5f, 0.5f) }, new[] { (0.5f, 0.5f) });
                return;
            }
            for (var e = target; e != null; e = e.Parent)
            {
                if (e is Button button)
                {
                    button.SendClicked();
                    return;
                }
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is var taps && taps.Count > 0)
                {
                    foreach (var tap in taps)
                        tap.SendTapped(view);
                    return;
                }
            }
            throw new CommandException("nothing to tap");
        }

        /// <summary>Opens the combo box's drop-down with a tap and taps the item with that text in the popup.</summary>
        void Choose(Element target, string itemText)
        {
            Tap(target);
            var popup = PopupWindow.Showing.LastOrDefault();
            var item = popup == null ? null : NativeViews(popup.ContentView).OfType<TextView>().FirstOrDefault(t => t.Text == itemText);
            if (item == null)
                throw new CommandException("no item " + itemText + " in the drop-down");
            item.PerformClick();
        }

        void Swipe(Element target, string direction)
        {
            float from = direction == "right" ? 0.2f : 0.8f, to = direction == "right" ? 0.8f : 0.2f;
            Touch(NativeOf(target), new[] { (from, 0.5f) }, new[] { (to, 0.5f) });
        }

        /// <summary>Two fingers on either side of the view's centre move apart (or together) to factor times their distance.</summary>
        void Pinch(Element target, float factor)
        {
            const float half = 0.1f;
            Touch(NativeOf(target), new[] { (0.5f - half, 0.5f), (0.5f + half, 0.5f) }, new[] { (0.5f - half * factor, 0.5f), (0.5f + half * factor, 0.5f) });
        }

        NativeView NativeOf(Element target)
        {
            if (target is VisualElement visual && Platform.GetRenderer(visual) is IVisualElementRenderer renderer)
                return renderer.View;
            throw new CommandException("nothing to touch: " + target + " has no native view");
        }

        /// <summary>
        /// Fingers go down at the from points, move in steps to the to points and lift, all through the window, the points
        /// given as fractions of the view's size.
        /// </summary>
        void Touch(NativeView view, (float x, float y)[] from, (float x, float y)[] to)
        {
            int[] origin = new int[2];
            view.GetLocationOnScreen(origin);
            float[] Xs((float x, float y)[] points) => points.Select(p => origin[0] + p.x * view.Width).ToArray();
            float[] Ys((float x, float y)[] points) => points.Select(p => origin[1] + p.y * view.Height).ToArray();
            var window = activity.Window.DecorView;
            long down = Looper.UptimeMillis, time = down;
            float[] xs = Xs(from), ys = Ys(from);
            window.DispatchTouchEvent(MotionEvent.Obtain(down, time, MotionEventActions.Down, new[] { xs[0] }, new[] { ys[0] }));
            if (xs.Length > 1)
                window.DispatchTouchEvent(MotionEvent.Obtain(down, time, (MotionEventActions)((int)MotionEventActions.PointerDown | 1 << 8), xs, ys));
            float[] endXs = Xs(to), endYs = Ys(to);
            const int steps = 5;
            for (int step = 1; step <= steps; step++)
            {
                time += 10;
                float[] mx = xs.Select((x, i) => x + (endXs[i] - x) * step / steps).ToArray();
                float[] my = ys.Select((y, i) => y + (endYs[i] - y) * step / steps).ToArray();
                window.DispatchTouchEvent(MotionEvent.Obtain(down, time, MotionEventActions.Move, mx, my));
            }
            if (xs.Length > 1)
                window.DispatchTouchEvent(MotionEvent.Obtain(down, time, (MotionEventActions)((int)MotionEventActions.PointerUp | 1 << 8), endXs, endYs));
            window.DispatchTouchEvent(MotionEvent.Obtain(down, time, MotionEventActions.Up, new[] { endXs[0] }, new[] { endYs[0] }));
        }

        static IEnumerable<NativeView> NativeViews(NativeView view)
        {
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    foreach (var child in NativeViews(group.GetChildAt(i)))
                        yield return child;
        }

        /// <summary>The page's type, then one line per visible element that shows text or state, with its name when it has one.</summary>
        string Screen()
        {
            var page = CurrentPage;
            var text = new StringBuilder();
            if (Closed)
                return "(the app is closed)\n";
            text.Append("page ").Append(page.GetType().FullName).Append('\n');
            var names = Names(page);
            foreach (var element in Elements(page))
            {
                if (element == page || !(Describe(element) is string state))
                    continue;
                text.Append("  ");
                if (names.TryGetValue(element, out var name))
                    text.Append(name).Append(' ');
                text.Append(element.GetType().Name).Append(": ").Append(state).Append('\n');
            }
            return text.ToString();
        }

        /// <summary>The page's x:Names first (the XAML-generated fields), then its other fields that hold elements.</summary>
        static Dictionary<Element, string> Names(Page page)
        {
            var names = new Dictionary<Element, string>();
            var fields = new List<FieldInfo>();
            for (var type = page.GetType(); type != typeof(Page); type = type.BaseType)
                fields.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly));
            foreach (var field in fields.OrderBy(f => f.GetCustomAttributes().Any(a => a.GetType().Name == "GeneratedCodeAttribute") ? 0 : 1))
                if (field.GetValue(page) is Element element && !names.ContainsKey(element))
                    names[element] = field.Name;
            return names;
        }

        /// <summary>
        /// What an element shows, or null for containers that show nothing themselves; a view that another renderer
        /// holds shows how it is drawn.
        /// </summary>
        string Describe(Element element)
        {
            if (element is VisualElement visual && Platform.GetRenderer(visual) is IVisualElementRenderer renderer)
                return renderer.View.Parent == activity.Window.DecorView.GetChildAt(0) ? renderer.View.ToString() : Drawn(renderer.View);
            switch (element)
            {
                case Label label:
                    return label.Text ?? label.FormattedText?.ToString() ?? "";
                case Button button:
                    return !string.IsNullOrEmpty(button.Text) ? button.Text : Source(button.ImageSource) ?? "(blank)";
                case Image image:
                    return Source(image.Source) ?? "(no image)";
                case InputView input:
                    return "\"" + input.Text + "\"";
                case Switch toggle:
                    return toggle.IsToggled ? "on" : "off";
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? "running" : "stopped";
                case SKCanvasView canvas:
                    var snapshot = canvas.Snapshot;
                    return snapshot == null ? "(not painted)" : snapshot.Width + "x" + snapshot.Height + " centre " + snapshot.GetPixel(snapshot.Width / 2, snapshot.Height / 2);
                case SfComboBox combo:
                    return combo.GetDisplayText(combo.SelectedItem);
                case MTAdView _:
                    return "ad banner";
                default:
                    return null;
            }
        }

        /// <summary>A view's scale and where its top left corner is drawn on the screen.</summary>
        static string Drawn(NativeView view)
        {
            int[] location = new int[2];
            view.GetLocationOnScreen(location);
            return $"drawn at scale {view.ScaleX:0.##}, at {location[0]},{location[1]}";
        }

        /// <summary>An image's file name, its embedded resource name or its address.</summary>
        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case StreamImageSource stream:
                    return ClosureString(stream.Stream, 0) ?? "(stream)";
                default:
                    return null;
            }
        }

        /// <summary>The resource name that an ImageSource.FromResource stream delegate holds.</summary>
        static string ClosureString(Delegate function, int depth)
        {
            if (function?.Target == null || depth > 3)
                return null;
            foreach (var field in function.Target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var value = field.GetValue(function.Target);
                if (value is string text)
                    return text;
                if (value is Delegate inner && ClosureString(inner, depth + 1) is string found)
                    return found;
            }
            return null;
        }
    }
}
