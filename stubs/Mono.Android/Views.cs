// Stand-in for Android's view system: views with a frame in their parent, clicks, touch dispatch to the view under
// the finger, text views, linear and frame layouts, the activity window and popup windows.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Top = 0x30,
        Start = 0x800003,
        Center = 0x11
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80
    }

    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    [Android.Runtime.Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }
        public ViewGroup Parent { get; internal set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public ViewStates Visibility { get; set; }

        public event EventHandler Click;

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r - l != Width || b - t != Height;
            Left = l;
            Top = t;
            Width = r - l;
            Height = b - t;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        /// <summary>Fills location with the view's x and y on the screen, in pixels.</summary>
        public void GetLocationOnScreen(int[] location)
        {
            int x = 0, y = 0;
            // Only Left, Top and truncated translations are summed up the parents, so ScaleX,
            // ScaleY and scrolling are ignored, unlike Android, which applies each view's full
            // transformation matrix.
            for (View v = this; v != null; v = v.Parent)
            {
                x += v.Left + (int)v.TranslationX;
                y += v.Top + (int)v.TranslationY;
            }
            location[0] = x;
            location[1] = y;
        }

        public virtual bool PerformClick()
        {
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        /// <summary>The Java class's onTouchEvent for a binding of a Java view, else a click when the finger lifts.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (Java.Interop.JavaVirtualMachine.TryCallOverride(this, "onTouchEvent", new object[] { e }, out object handled))
                return (bool)handled;
            if (Click != null && e.ActionMasked == MotionEventActions.Up)
                return PerformClick();
            return Click != null;
        }

        internal bool Contains(float x, float y) => x >= 0 && y >= 0 && x < Width && y < Height;
    }

    [Android.Runtime.Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        View touchTarget;

        public ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child)
        {
            // A child that already has a parent is moved here silently, unlike Android, which
            // throws IllegalStateException until the child is removed from its old parent.
            child.Parent?.RemoveView(child);
            children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child))
                child.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in children.ToArray())
                RemoveView(child);
        }

        /// <summary>
        /// Sends a touch to the child under the first finger (the last added child is on top), the gesture's later
        /// events to the same child, and falls back to the group's own OnTouchEvent.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.ActionMasked == MotionEventActions.Down)
            {
                touchTarget = null;
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    // The hit test uses only the child's frame, so TranslationX, TranslationY and
                    // scale are ignored, unlike Android, which maps the touch through the child's
                    // transformation; onInterceptTouchEvent and splitting fingers across children
                    // are also absent.
                    if (child.Visibility == ViewStates.Visible && child.Contains(e.GetX() - child.Left, e.GetY() - child.Top))
                    {
                        var local = e.Offset(-child.Left, -child.Top);
                        if (child.DispatchTouchEvent(local))
                        {
                            touchTarget = child;
                            return true;
                        }
                    }
                }
                return OnTouchEvent(e);
            }
            bool handled = touchTarget != null ? touchTarget.DispatchTouchEvent(e.Offset(-touchTarget.Left, -touchTarget.Top)) : OnTouchEvent(e);
            if (e.ActionMasked == MotionEventActions.Up || e.ActionMasked == MotionEventActions.Cancel)
                touchTarget = null;
            return handled;
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        PointerDown = 5,
        PointerUp = 6
    }

    [Android.Runtime.Register("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public class MotionEvent : Java.Lang.Object
    {
        float[] xs, ys;

        public long EventTime { get; private set; }
        public MotionEventActions Action { get; private set; }
        public MotionEventActions ActionMasked => (MotionEventActions)((int)Action & 0xff);
        public int ActionIndex => ((int)Action >> 8) & 0xff;
        public int PointerCount => xs.Length;

        public float GetX() => xs[0];
        public float GetY() => ys[0];
        public float GetX(int pointerIndex) => xs[pointerIndex];
        public float GetY(int pointerIndex) => ys[pointerIndex];

        /// <summary>An event with one position per finger; for PointerDown and PointerUp, action carries the finger's index shifted by 8.</summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float[] xs, float[] ys)
            => new MotionEvent { EventTime = eventTime, Action = action, xs = xs, ys = ys };

        internal MotionEvent Offset(float dx, float dy)
        {
            var moved = (MotionEvent)MemberwiseClone();
            moved.xs = Array.ConvertAll(xs, x => x + dx);
            moved.ys = Array.ConvertAll(ys, y => y + dy);
            return moved;
        }
    }

    public class WindowManagerLayoutParams
    {
        public WindowManagerFlags Flags { get; set; }
    }

    public class Window
    {
        internal Window(Context context)
        {
            DecorView = new FrameLayoutRoot(context);
        }

        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        /// <summary>The window's top view; the device lays it out at the screen's size.</summary>
        public ViewGroup DecorView { get; }

        public void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view);
        }

        public void AddFlags(WindowManagerFlags flags) => SetFlags(Attributes.Flags | flags);

        public void ClearFlags(WindowManagerFlags flags) => SetFlags(Attributes.Flags & ~flags);

        void SetFlags(WindowManagerFlags flags)
        {
            bool wasOn = (Attributes.Flags & WindowManagerFlags.KeepScreenOn) != 0;
            Attributes.Flags = flags;
            bool isOn = (flags & WindowManagerFlags.KeepScreenOn) != 0;
            if (wasOn != isOn)
                Android.App.SystemUi.Show(isOn ? "screen kept on" : "screen may turn off");
        }

        class FrameLayoutRoot : ViewGroup
        {
            public FrameLayoutRoot(Context context) : base(context)
            {
            }

            protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
            {
                for (int i = 0; i < ChildCount; i++)
                    GetChildAt(i).Layout(0, 0, right - left, bottom - top);
            }
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    [Android.Runtime.Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// Children are never measured or positioned, because this layout keeps ViewGroup's empty
    /// OnLayout, unlike Android's LinearLayout, which stacks them by orientation.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
    }

    /// <summary>A floating window over the activity; showing it tells the phone where it stands.</summary>
    public class PopupWindow : Java.Lang.Object
    {
        static readonly List<PopupWindow> showing = new List<PopupWindow>();

        public PopupWindow(View contentView)
        {
            ContentView = contentView;
        }

        public View ContentView { get; set; }

        /// <summary>The popups on the screen, the newest last.</summary>
        public static IReadOnlyList<PopupWindow> Showing => showing;

        public void ShowAsDropDown(View anchor)
        {
            int[] location = new int[2];
            anchor.GetLocationOnScreen(location);
            Show(location[0], location[1] + anchor.Height, "below its anchor");
        }

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y) => Show(x, y, "at " + gravity);

        void Show(int x, int y, string how)
        {
            // Showing a popup that is already showing moves it to the newest place and reports it
            // again, and a null ContentView is shown anyway, unlike Android, which returns without
            // doing anything in either case.
            showing.Remove(this);
            showing.Add(this);
            Android.App.SystemUi.Show("popup shown " + how + " x=" + x + " y=" + y);
        }

        public void Dismiss()
        {
            showing.Remove(this);
        }
    }
}
