// Stand-in for the Java zoom library's interface com.otaliastudios.zoom.ZoomApi: what a zoomable view or engine offers.
namespace com.otaliastudios.zoom
{
    public interface ZoomApi
    {
        /// <summary>Zoom limits are given either as zoom (relative to the base zoom at which the content fits) or as real zoom.</summary>
        const int TYPE_ZOOM = 0;
        const int TYPE_REAL_ZOOM = 1;

        /// <summary>How the content is first fitted into the container: the base zoom.</summary>
        const int TRANSFORMATION_CENTER_INSIDE = 0;
        const int TRANSFORMATION_CENTER_CROP = 1;
        const int TRANSFORMATION_NONE = 2;

        /// <summary>Where content smaller than the container sits: centred, or at the transformation's gravity.</summary>
        const int SMALLER_POLICY_CENTER = 0;
        const int SMALLER_POLICY_FROM_TRANSFORMATION = 1;

        float getZoom();
        float getRealZoom();
        float getPanX();
        float getPanY();
        void zoomTo(float zoom, bool animate);
        void zoomBy(float zoomFactor, bool animate);
        void zoomIn();
        void zoomOut();
        void realZoomTo(float realZoom, bool animate);
        void moveTo(float zoom, float x, float y, bool animate);
        void panTo(float x, float y, bool animate);
        void panBy(float dx, float dy, bool animate);
        void setMinZoom(float minZoom, int type);
        void setMaxZoom(float maxZoom, int type);
        void setZoomEnabled(bool enabled);
        void setHorizontalPanEnabled(bool enabled);
        void setVerticalPanEnabled(bool enabled);
        void setOverScrollHorizontal(bool overScroll);
        void setOverScrollVertical(bool overScroll);
        void setOverPinchable(bool overPinchable);
        void setTransformation(int transformation, int gravity);
        void setSmallerPolicy(int policy);
        void setAnimationDuration(long duration);
    }
}
