/*
 * Lists the bitmap stretch modes; AspectFit and AspectFill reuse the values of Uniform and
 * UniformToFill.
 */
namespace QuranLife.Util
{
	
	public enum BitmapStretch
	{

		None,

		Fill,

		Uniform,

		UniformToFill,

		AspectFit = 2,

		AspectFill = 3
	}
}
