namespace Calculator
{
    public struct Margins
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
