/*
 * Replaces the Forms view with a native ZoomLayout whose single child is the native view of the
 * element's content. On every layout pass, the child is sized to the laid-out size of the Forms
 * content. Each touch goes through a gesture detector before normal dispatch, so a swipe is
 * noticed while the zoom layout still receives the same touch.
 */
using Android.Content;
using Android.Views;
using Com.Otaliastudios.Zoom;
using QuranLife.Util;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ZoomScrollView), typeof(QuranLife.Android.ZoomScrollViewRenderer))]

namespace QuranLife.Android
{
    /// <summary>
    /// Shows a ZoomScrollView as a ZoomLayout holding the page content: pinching zooms within the view's minimum and
    /// maximum zoom scale, the content's children stay tappable, and a horizontal fling swipes the page.
    /// </summary>
    public class ZoomScrollViewRenderer : ViewRenderer<ZoomScrollView, ZoomLayout>
    {
        /// <summary>
        /// Both zoom limits are given in this zoom reading.
        /// </summary>
        const int TypeZoom = 0;
        /// <summary>
        /// The swipe threshold is measured in pixels of horizontal travel between the down and the
        /// up of a fling.
        /// </summary>
        const float MinimumSwipeDistance = 100;

        GestureDetector gestureDetector;
        global::Android.Views.View content;

        public ZoomScrollViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ZoomScrollView> e)
        {
            base.OnElementChanged(e);
            // A null NewElement means the element is being detached, so nothing is built.
            if (e.NewElement == null)
                return;
            var zoomLayout = new ZoomLayout(Context);
            // The content gets its own renderer, and its native view becomes the zoomed child.
            content = Platform.CreateRendererWithContext(e.NewElement.Content, Context).View;
            zoomLayout.AddView(content);
            zoomLayout.SetMinZoom(e.NewElement.MinimumZoomScale, TypeZoom);
            zoomLayout.SetMaxZoom(e.NewElement.MaximumZoomScale, TypeZoom);
            zoomLayout.SetHasClickableChildren(true);
            SetNativeControl(zoomLayout);
            gestureDetector = new GestureDetector(Context, new SwipeListener(this));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            var page = Element.Content;
            // Sizes are truncated to whole pixels, and missing content gives a 0 by 0 child.
            content.Layout(0, 0, (int)(page?.Width ?? 0), (int)(page?.Height ?? 0));
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // The detector's result is ignored. The base dispatch alone decides whether the touch
            // is consumed.
            gestureDetector.OnTouchEvent(e);
            return base.DispatchTouchEvent(e);
        }

        class SwipeListener : GestureDetector.SimpleOnGestureListener
        {
            readonly ZoomScrollViewRenderer renderer;

            public SwipeListener(ZoomScrollViewRenderer renderer)
            {
                this.renderer = renderer;
            }

            public override bool OnDown(MotionEvent e) => true;

            /// <summary>A fling that moves farther across than down swipes: to the right calls OnSwipeRight, to the left OnSwipeLeft.</summary>
            public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                float dx = e2.GetX() - e1.GetX(), dy = e2.GetY() - e1.GetY();
                // The first test rejects flings that are more vertical than horizontal, and the
                // second rejects short ones. For example, dx 150 and dy 40 is a right swipe; dx
                // -80 is too short; dx 120 and dy 130 counts as vertical.
                if (System.Math.Abs(dx) < System.Math.Abs(dy) || System.Math.Abs(dx) < MinimumSwipeDistance)
                    return false;
                if (dx > 0)
                    renderer.Element.OnSwipeRight();
                else
                    renderer.Element.OnSwipeLeft();
                return true;
            }
        }
    }
}
