/*
 * Static read-only sizing values, including a pen thickness and its half.
 */
namespace IxbeZo
{
    static class DrawingConstants
    {
        public static readonly int Rows = 200;
        public static readonly int Columms = 10;
        public static readonly double PenThickness = 1;
        /// <summary>
        /// Gives 0.5, and relies on PenThickness above being initialized first.
        /// </summary>
        public static readonly double HalfOfPenThickness = DrawingConstants.PenThickness / 2;
    }
}
