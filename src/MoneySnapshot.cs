/*
 * Holds one undo step: an edit flag, an undo command, a cell position and a clone of the money
 * data taken at construction, or null when none is given.
 */
namespace Kakeibo
{
	public class MoneySnapshot
	{
		public bool StartsEdit;

		public ClassMoneyData Data;

		public int UndoCommand;

		public int Column;

		public int Row;

		public MoneySnapshot(ClassMoneyData data, int undoCommand, int ignoredValue, int column, int row, bool startsEdit)
		{
			StartsEdit = startsEdit;
			if (data != null)
			{
				Data = (ClassMoneyData)data.Clone();
			}
			else
			{
				Data = null;
			}
			UndoCommand = undoCommand;
			Column = column;
			Row = row;
		}
	}
}
