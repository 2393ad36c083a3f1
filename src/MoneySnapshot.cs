namespace Kakeibo
{
	public class MoneySnapshot
	{
		public bool IsSelected;

		public ClassMoneyData Data;

		public int FirstValue;

		public int SecondValue;

		public int ThirdValue;

		public MoneySnapshot(ClassMoneyData data, int firstValue, int ignoredValue, int secondValue, int thirdValue, bool isSelected)
		{
			IsSelected = isSelected;
			if (data != null)
			{
				Data = (ClassMoneyData)data.Clone();
			}
			else
			{
				Data = null;
			}
			FirstValue = firstValue;
			SecondValue = secondValue;
			ThirdValue = thirdValue;
		}
	}
}
