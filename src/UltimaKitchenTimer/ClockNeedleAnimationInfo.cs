/*
 * Data holder for a needle animation flag, timer, interval and vibrate level.
 */
namespace UltimaKitchenTimer
{
    public class ClockNeedleAnimationInfo
    {
        public bool bAnimation;
        public int animationTimer;
        public int animationInterval;
        public int vibrateLevel;
    }
}
