// Stand-in for Android's GestureDetector: it watches a view's touches and tells its listener of a fling, a one-finger
// gesture that ends moving faster than the minimum fling velocity.
using System;
using Android.Content;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        const float MinimumFlingVelocity = 50;
        readonly IOnGestureListener listener;
        MotionEvent down;
        bool multiTouch;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = e;
                    multiTouch = false;
                    return listener.OnDown(e);
                case MotionEventActions.PointerDown:
                    multiTouch = true;
                    return false;
                case MotionEventActions.Up when down != null && !multiTouch:
                    var start = down;
                    down = null;
                    // Velocity is the average from down to up here; Android's detector measures it
                    // from the latest moves with a velocity tracker.
                    float seconds = Math.Max(1, e.EventTime - start.EventTime) / 1000f;
                    float velocityX = (e.GetX() - start.GetX()) / seconds, velocityY = (e.GetY() - start.GetY()) / seconds;
                    if (Math.Abs(velocityX) < MinimumFlingVelocity && Math.Abs(velocityY) < MinimumFlingVelocity)
                        return false;
                    return listener.OnFling(start, e, velocityX, velocityY);
                default:
                    return false;
            }
        }
    }
}
