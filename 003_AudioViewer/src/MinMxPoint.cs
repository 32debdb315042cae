/*
 * Plain pair of doubles: a range, or one decimated envelope point.
 */
namespace AudioViewer
{
    public class MinMxPoint
    {
        public double Min;
        public double Max;
    }
}
