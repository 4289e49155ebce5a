/*
 * ScrollView that adds bindable zoom limits and swipe events. It takes no action on either of them
 * itself: the limits are only stored values, and the events fire only when a caller invokes the
 * OnSwipe methods.
 */
using System;
using Xamarin.Forms;

namespace QuranLife.Util
{
    public class ZoomScrollView : ScrollView
    {
        /// <summary>
        /// The default minimum is 0.5. TwoWay binding lets a change on the view flow back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty MinimumZoomScaleProperty =
            BindableProperty.Create("MinimumZoomScale", typeof(float), typeof(ZoomScrollView), 0.5f, BindingMode.TwoWay);

        /// <summary>
        /// The default maximum is 2.0. Nothing here checks that it stays above the minimum.
        /// </summary>
        public static readonly BindableProperty MaximumZoomScaleProperty =
            BindableProperty.Create("MaximumZoomScale", typeof(float), typeof(ZoomScrollView), 2.0f, BindingMode.TwoWay);

        public float MinimumZoomScale
        {
            get
            {
                return (float)GetValue(MinimumZoomScaleProperty);
            }

            set
            {
                SetValue(MinimumZoomScaleProperty, value);
            }
        }

        public float MaximumZoomScale
        {
            get
            {
                return (float)GetValue(MaximumZoomScaleProperty);
            }

            set
            {
                SetValue(MaximumZoomScaleProperty, value);
            }
        }

        public event EventHandler SwipeLeft;
        public event EventHandler SwipeRight;
        /// <summary>
        /// Raises SwipeLeft with null event args, so handlers must not read them. With no
        /// subscribers this does nothing.
        /// </summary>
        public void OnSwipeLeft()
        {
            SwipeLeft?.Invoke(this, null);
        }
        /// <summary>
        /// Works like OnSwipeLeft: SwipeRight receives null args.
        /// </summary>
        public void OnSwipeRight()
        {
            SwipeRight?.Invoke(this, null);
        }
    }
}
