/*
 * Groups four integers, one each for year, month, half and quarter.
 */
namespace Calculator
{
    public struct Margins
    {
        public int Year;
        public int Month;
        public int Half;
        public int Quarter;
    }
}
