// Stand-in for Android.Graphics.Matrix: a 3x3 affine matrix of scale and translation, as views are transformed.
namespace Android.Graphics
{
    [Android.Runtime.Register("android/graphics/Matrix", DoNotGenerateAcw = true)]
    public class Matrix : Java.Lang.Object
    {
        public const int MscaleX = 0, MtransX = 2, MscaleY = 4, MtransY = 5;
        readonly float[] values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public void SetScale(float sx, float sy)
        {
            Reset();
            values[MscaleX] = sx;
            values[MscaleY] = sy;
        }

        public bool PostTranslate(float dx, float dy)
        {
            values[MtransX] += dx;
            values[MtransY] += dy;
            return true;
        }

        public void Reset()
        {
            for (int i = 0; i < 9; i++)
                values[i] = i % 4 == 0 ? 1 : 0;
        }

        public void GetValues(float[] into) => values.CopyTo(into, 0);
    }
}
