// Stand-in for the Java zoom library's com.otaliastudios.zoom.ZoomEngine: the zoom and pan of a content inside a
// container. Zoom is relative to the base zoom at which the transformation fits the content (real zoom = zoom × base
// zoom) and stays within the min and max zoom; the content's edges stay within the container, and content smaller than
// the container sits where the smaller policy puts it. Gestures pinch and pan, going past the limits while the fingers
// are down when over-pinch and over-scroll allow, and settle on release. Listeners hear each update and each idle.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Java.Interop;

namespace com.otaliastudios.zoom
{
    public class ZoomEngine : ZoomApi
    {
        public interface Listener
        {
            void onUpdate(ZoomEngine engine, Matrix matrix);
            void onIdle(ZoomEngine engine);
        }

        const float OverPinch = 1.1f, OverScroll = 0.1f, ZoomStep = 1.3f;

        readonly List<object> listeners = new List<object>();
        float containerWidth, containerHeight, contentWidth, contentHeight;
        float zoom = 1, transX, transY;
        float minZoom = 0.8f, maxZoom = 2.5f;
        int minZoomType = ZoomApi.TYPE_ZOOM, maxZoomType = ZoomApi.TYPE_ZOOM;
        bool zoomEnabled = true, horizontalPanEnabled = true, verticalPanEnabled = true;
        bool overScrollHorizontal = true, overScrollVertical = true, overPinchable = true;
        int transformation = ZoomApi.TRANSFORMATION_CENTER_INSIDE, transformationGravity = (int)GravityFlags.Center;
        int smallerPolicy = ZoomApi.SMALLER_POLICY_CENTER;
        long animationDuration = 280;
        bool inGesture, pinching;
        float pinchStartDistance, pinchStartZoom, lastX, lastY;
        int animation;

        /// <summary>
        /// The context is ignored here; the library uses it to build its touch gesture detectors.
        /// </summary>
        public ZoomEngine(Context context)
        {
        }

        /// <summary>Adds a Java object that implements ZoomEngine.Listener.</summary>
        public void addListener(object listener)
        {
            if (!JavaVirtualMachine.ClassOf(listener).Is(JavaVirtualMachine.FindClass("com/otaliastudios/zoom/ZoomEngine$Listener")))
                throw new Java.Lang.Exception("ClassCastException: " + listener + " is not a ZoomEngine.Listener");
            listeners.Add(listener);
        }

        public void setContainerSize(float width, float height)
        {
            if (width == containerWidth && height == containerHeight)
                return;
            containerWidth = width;
            containerHeight = height;
            Apply(zoom, transX, transY, false);
        }

        public void setContentSize(float width, float height)
        {
            if (width == contentWidth && height == contentHeight)
                return;
            contentWidth = width;
            contentHeight = height;
            Apply(zoom, transX, transY, false);
        }

        float BaseZoom
        {
            get
            {
                if (contentWidth <= 0 || contentHeight <= 0 || containerWidth <= 0 || containerHeight <= 0 || transformation == ZoomApi.TRANSFORMATION_NONE)
                    return 1;
                float x = containerWidth / contentWidth, y = containerHeight / contentHeight;
                return transformation == ZoomApi.TRANSFORMATION_CENTER_CROP ? Math.Max(x, y) : Math.Min(x, y);
            }
        }

        float MinZoom => minZoomType == ZoomApi.TYPE_REAL_ZOOM ? minZoom / BaseZoom : minZoom;
        float MaxZoom => Math.Max(MinZoom, maxZoomType == ZoomApi.TYPE_REAL_ZOOM ? maxZoom / BaseZoom : maxZoom);

        public float getZoom() => zoom;
        public float getRealZoom() => zoom * BaseZoom;
        public float getPanX() => transX / getRealZoom();
        public float getPanY() => transY / getRealZoom();

        public void zoomTo(float zoom, bool animate) => ZoomAround(zoom, containerWidth / 2, containerHeight / 2, animate);
        public void zoomBy(float zoomFactor, bool animate) => zoomTo(zoom * zoomFactor, animate);
        public void zoomIn() => zoomBy(ZoomStep, true);
        public void zoomOut() => zoomBy(1 / ZoomStep, true);
        public void realZoomTo(float realZoom, bool animate) => zoomTo(realZoom / BaseZoom, animate);

        public void moveTo(float zoom, float x, float y, bool animate)
        {
            float real = Math.Clamp(zoom, MinZoom, MaxZoom) * BaseZoom;
            Apply(zoom, x * real, y * real, animate);
        }

        public void panTo(float x, float y, bool animate) => Apply(zoom, x * getRealZoom(), y * getRealZoom(), animate);
        public void panBy(float dx, float dy, bool animate) => panTo(getPanX() + dx, getPanY() + dy, animate);

        public void setMinZoom(float minZoom, int type)
        {
            this.minZoom = minZoom;
            minZoomType = type;
            Apply(zoom, transX, transY, false);
        }

        public void setMaxZoom(float maxZoom, int type)
        {
            this.maxZoom = maxZoom;
            maxZoomType = type;
            Apply(zoom, transX, transY, false);
        }

        public void setZoomEnabled(bool enabled) => zoomEnabled = enabled;
        public void setHorizontalPanEnabled(bool enabled) => horizontalPanEnabled = enabled;
        public void setVerticalPanEnabled(bool enabled) => verticalPanEnabled = enabled;
        public void setOverScrollHorizontal(bool overScroll) => overScrollHorizontal = overScroll;
        public void setOverScrollVertical(bool overScroll) => overScrollVertical = overScroll;
        public void setOverPinchable(bool overPinchable) => this.overPinchable = overPinchable;
        public void setAnimationDuration(long duration) => animationDuration = duration;

        public void setTransformation(int transformation, int gravity)
        {
            this.transformation = transformation;
            transformationGravity = gravity;
            Apply(zoom, transX, transY, false);
        }

        public void setSmallerPolicy(int policy)
        {
            smallerPolicy = policy;
            Apply(zoom, transX, transY, false);
        }

        /// <summary>Zooms keeping the content point under the pivot (container coordinates) in place.</summary>
        void ZoomAround(float newZoom, float pivotX, float pivotY, bool animate)
        {
            float oldReal = getRealZoom();
            newZoom = LimitZoom(newZoom);
            float newReal = newZoom * BaseZoom;
            Apply(newZoom, pivotX - (pivotX - transX) / oldReal * newReal, pivotY - (pivotY - transY) / oldReal * newReal, animate);
        }

        float LimitZoom(float z)
        {
            float slack = inGesture && overPinchable ? OverPinch : 1;
            return Math.Clamp(z, MinZoom / slack, MaxZoom * slack);
        }

        /// <summary>The translation held within the container: the content's edges may not come inside it, unless it is smaller.</summary>
        float LimitTranslation(float translation, float content, float container, bool overScroll, int gravity)
        {
            float scaled = content * getRealZoom();
            if (scaled <= container)
            {
                if (smallerPolicy == ZoomApi.SMALLER_POLICY_FROM_TRANSFORMATION && gravity == 1)
                    return 0;
                if (smallerPolicy == ZoomApi.SMALLER_POLICY_FROM_TRANSFORMATION && gravity == 2)
                    return container - scaled;
                return (container - scaled) / 2;
            }
            float slack = inGesture && overScroll ? container * OverScroll : 0;
            return Math.Clamp(translation, container - scaled - slack, slack);
        }

        static int Side(int gravity, int mask, int start, int end) => (gravity & mask) == start ? 1 : (gravity & mask) == end ? 2 : 0;

        void Apply(float newZoom, float newTransX, float newTransY, bool animate)
        {
            float fromZoom = zoom, fromX = transX, fromY = transY;
            zoom = LimitZoom(newZoom);
            transX = LimitTranslation(newTransX, contentWidth, containerWidth, overScrollHorizontal, Side(transformationGravity, 0x7, 3, 5));
            transY = LimitTranslation(newTransY, contentHeight, containerHeight, overScrollVertical, Side(transformationGravity, 0x70, 0x30, 0x50));
            if (animate && animationDuration > 0 && !inGesture)
                Animate(fromZoom, fromX, fromY, zoom, transX, transY);
            else
            {
                animation++;
                Update();
                if (!inGesture)
                    Idle();
            }
        }

        /// <summary>Steps from the old state to the new one over the animation duration on the main thread.</summary>
        void Animate(float fromZoom, float fromX, float fromY, float toZoom, float toX, float toY)
        {
            int id = ++animation;
            long start = Looper.UptimeMillis;
            var handler = new Handler(Looper.MainLooper);
            void Step()
            {
                if (id != animation)
                    return;
                // Progress is linear in this stub; the library eases each animation with an
                // accelerate-decelerate interpolator.
                float t = Math.Min(1, (Looper.UptimeMillis - start) / (float)animationDuration);
                zoom = fromZoom + (toZoom - fromZoom) * t;
                transX = fromX + (toX - fromX) * t;
                transY = fromY + (toY - fromY) * t;
                Update();
                if (t < 1)
                    handler.PostDelayed(Step, 16);
                else
                    Idle();
            }
            zoom = fromZoom;
            transX = fromX;
            transY = fromY;
            handler.Post(Step);
        }

        public Matrix getMatrix()
        {
            var matrix = new Matrix();
            matrix.SetScale(getRealZoom(), getRealZoom());
            matrix.PostTranslate(transX, transY);
            return matrix;
        }

        void Update()
        {
            var matrix = getMatrix();
            foreach (var listener in listeners.ToArray())
                JavaVirtualMachine.Call(listener, "onUpdate", "(Lcom/otaliastudios/zoom/ZoomEngine;Landroid/graphics/Matrix;)V", this, matrix);
        }

        void Idle()
        {
            foreach (var listener in listeners.ToArray())
                JavaVirtualMachine.Call(listener, "onIdle", "(Lcom/otaliastudios/zoom/ZoomEngine;)V", this);
        }

        /// <summary>Two fingers pinch (when zoom is enabled), one finger pans (on the enabled axes); lifting settles within the limits.</summary>
        public bool onTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    inGesture = true;
                    animation++;
                    lastX = e.GetX();
                    lastY = e.GetY();
                    return true;
                case MotionEventActions.PointerDown when e.PointerCount == 2 && zoomEnabled:
                    pinching = true;
                    pinchStartDistance = Distance(e);
                    pinchStartZoom = zoom;
                    return true;
                case MotionEventActions.Move when pinching && e.PointerCount == 2:
                    ZoomAround(pinchStartZoom * Distance(e) / pinchStartDistance, (e.GetX(0) + e.GetX(1)) / 2, (e.GetY(0) + e.GetY(1)) / 2, false);
                    return true;
                case MotionEventActions.Move when !pinching && inGesture:
                    float dx = horizontalPanEnabled ? e.GetX() - lastX : 0, dy = verticalPanEnabled ? e.GetY() - lastY : 0;
                    lastX = e.GetX();
                    lastY = e.GetY();
                    if (dx != 0 || dy != 0)
                        Apply(zoom, transX + dx, transY + dy, false);
                    return true;
                case MotionEventActions.PointerUp:
                    pinching = false;
                    lastX = e.GetX(e.ActionIndex == 0 ? 1 : 0);
                    lastY = e.GetY(e.ActionIndex == 0 ? 1 : 0);
                    return true;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    inGesture = pinching = false;
                    ZoomAround(zoom, containerWidth / 2, containerHeight / 2, false);
                    return true;
                default:
                    return false;
            }
        }

        static float Distance(MotionEvent e) => (float)Math.Sqrt(Math.Pow(e.GetX(1) - e.GetX(0), 2) + Math.Pow(e.GetY(1) - e.GetY(0), 2));
    }
}
