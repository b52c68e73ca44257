/*
 * Clamps an int to an inclusive range given as min and max.
 */
namespace GardeVex.UI.Controls.ColorPicker
{
	internal static class MathExtensions
	{
		public static int LimitInRange(this int value, int min, int max)
		{
			if (value <= min)
				return min;
			if (value >= max)
				return max;
			return value;
		}
	}
}
