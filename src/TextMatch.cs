/*
 * Records one found span: its text, its start and length, its line and column, and whether it is a
 * whole word.
 */
namespace Kakeibo
{
	public class TextMatch
	{
		public bool IsWholeWord;

		public int Length;

		public int Start;

		public string Text;

		public int Line;

		public int Column;

		public TextMatch(string text, int start, int length, int line, int column, bool isWholeWord)
		{
			Text = text;
			Length = length;
			Start = start;
			Line = line;
			Column = column;
			IsWholeWord = isWholeWord;
		}
	}
}
