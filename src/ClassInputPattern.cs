/*
 * A serializable entry template: name, repeat rule, category, amount, memo, extra-info ids and
 * ticks; Category and Money start at their type's maximum value.
 */
using System;
using System.Collections.Generic;

namespace Kakeibo
{
	[Serializable]
	public class ClassInputPattern
	{
		public string Name;
		public ClassRepeatDay RepeatDay;
		public short Category;
		public long Money;
		public string Memo;
		public List<short> AddInfo;
		public long Ticks;

		public ClassInputPattern()
		{
			Name = "";
			RepeatDay = new ClassRepeatDay();
			Category = short.MaxValue;
			Money = long.MaxValue;
			Memo = "";
			AddInfo = new List<short>();
		}
	}
}
