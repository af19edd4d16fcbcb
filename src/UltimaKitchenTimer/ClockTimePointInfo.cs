/*
 * Pairs an angle with a Point position that starts as Point.Empty.
 */
using System.Drawing;

namespace UltimaKitchenTimer
{
    public class ClockTimePointInfo
    {
        public float angle;
        public Point position = Point.Empty;
    }
}
