// Stand-in for the Java zoom library's com.otaliastudios.zoom.ZoomLayout: a layout that zooms and pans its one child
// through its ZoomEngine. Its view (size, child, touches) is the Android view whose Java object it is; with clickable
// children the child itself is scaled and moved, so touches reach it where it is shown.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace com.otaliastudios.zoom
{
    public class ZoomLayout : ZoomApi, ZoomEngine.Listener
    {
        readonly ZoomEngine engine;
        bool hasClickableChildren;

        public ZoomLayout(Context context) : this(context, null)
        {
        }

        public ZoomLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ZoomLayout(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            engine = new ZoomEngine(context);
            engine.addListener(this);
        }

        /// <summary>The Android view of this layout (none when Java made it without one).</summary>
        ViewGroup View => JavaVirtualMachine.PeerOf(this) as ViewGroup;

        View Child => View?.GetChildAt(0);

        /// <summary>The engine's container is this view, its content the child.</summary>
        ZoomEngine Engine()
        {
            if (View != null)
                engine.setContainerSize(View.Width, View.Height);
            if (Child != null)
                engine.setContentSize(Child.Width, Child.Height);
            return engine;
        }

        public ZoomEngine getEngine() => Engine();
        public float getZoom() => Engine().getZoom();
        public float getRealZoom() => Engine().getRealZoom();
        public float getPanX() => Engine().getPanX();
        public float getPanY() => Engine().getPanY();
        public void zoomTo(float zoom, bool animate) => Engine().zoomTo(zoom, animate);
        public void zoomBy(float zoomFactor, bool animate) => Engine().zoomBy(zoomFactor, animate);
        public void zoomIn() => Engine().zoomIn();
        public void zoomOut() => Engine().zoomOut();
        public void realZoomTo(float realZoom, bool animate) => Engine().realZoomTo(realZoom, animate);
        public void moveTo(float zoom, float x, float y, bool animate) => Engine().moveTo(zoom, x, y, animate);
        public void panTo(float x, float y, bool animate) => Engine().panTo(x, y, animate);
        public void panBy(float dx, float dy, bool animate) => Engine().panBy(dx, dy, animate);
        public void setMinZoom(float minZoom, int type) => Engine().setMinZoom(minZoom, type);
        public void setMaxZoom(float maxZoom, int type) => Engine().setMaxZoom(maxZoom, type);
        public void setZoomEnabled(bool enabled) => engine.setZoomEnabled(enabled);
        public void setHorizontalPanEnabled(bool enabled) => engine.setHorizontalPanEnabled(enabled);
        public void setVerticalPanEnabled(bool enabled) => engine.setVerticalPanEnabled(enabled);
        public void setOverScrollHorizontal(bool overScroll) => engine.setOverScrollHorizontal(overScroll);
        public void setOverScrollVertical(bool overScroll) => engine.setOverScrollVertical(overScroll);
        public void setOverPinchable(bool overPinchable) => engine.setOverPinchable(overPinchable);
        public void setTransformation(int transformation, int gravity) => Engine().setTransformation(transformation, gravity);
        public void setSmallerPolicy(int policy) => Engine().setSmallerPolicy(policy);
        public void setAnimationDuration(long duration) => engine.setAnimationDuration(duration);

        public void setHasClickableChildren(bool hasClickableChildren)
        {
            this.hasClickableChildren = hasClickableChildren;
            onUpdate(engine, engine.getMatrix());
        }

        public bool onTouchEvent(MotionEvent e) => Engine().onTouchEvent(e);

        /// <summary>With clickable children the child takes the engine's matrix; else the layout draws it through the matrix.</summary>
        public void onUpdate(ZoomEngine engine, Matrix matrix)
        {
            if (!hasClickableChildren || Child == null)
                return;
            float[] values = new float[9];
            matrix.GetValues(values);
            Child.ScaleX = values[Matrix.MscaleX];
            Child.ScaleY = values[Matrix.MscaleY];
            Child.TranslationX = values[Matrix.MtransX];
            Child.TranslationY = values[Matrix.MtransY];
        }

        public void onIdle(ZoomEngine engine)
        {
        }

        public override string ToString() => $"zoom {getZoom():0.##}, real zoom {getRealZoom():0.##}, pan {getPanX():0.#},{getPanY():0.#}";
    }
}
