/*
 * Enumerates where a bitmap can be aligned within its bounds.
 */
namespace QuranLife.Util
{
	
	public enum BitmapAlignment
	{

		Start,

		Center,

		End
	}
}
