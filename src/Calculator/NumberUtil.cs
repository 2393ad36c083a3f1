/*
 * Clamps value into min..max. The max test runs first, so if min exceeds max the result is always
 * min.
 */
namespace Calculator
{
    public class NumberUtil
    {
        // 値を範囲内に収める
        public static int Clamp(int value, int min, int max)
        {
            if (value > max)
            {
                value = max;
            }
            if (value < min)
            {
                value = min;
            }
            return value;
        }
    }
}
