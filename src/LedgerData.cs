/*
 * Serializable data classes for the ledger. ClassRecord gathers every list (configuration,
 * autocomplete strings, category tree nodes with per-category data, additional-info lists, diary
 * entries and money entries) into one object graph. Several constructors set fields to their
 * type's MaxValue rather than zero, and ClassMoneyData adds a Clone that does not share its
 * AddInfo list.
 */
using System;
using System.Collections.Generic;

namespace Kakeibo
{
	[System.Serializable]
	public class ClassRecord
	{
		public System.Collections.ArrayList Config;
		public List<string> AutoCompleteString;
		/// <summary>
		/// WinForms TreeNode is serializable, so category tree nodes are saved inside the record
		/// itself.
		/// </summary>
		public List<System.Windows.Forms.TreeNode> CategoryNode;
		public List<ClassCategoryData> CategoryData;
		/// <summary>
		/// Nested lists; the constructor creates only the outer lists, so each inner list must be
		/// added before use.
		/// </summary>
		public List<List<string>> AddInfoList;
		public List<List<ClassAddInfoData>> AddInfoData;
		public List<ClassDiaryData> DiaryData;
		public List<ClassMoneyData> MoneyData;

		public ClassRecord()
		{
			Config = new System.Collections.ArrayList();
			AutoCompleteString = new List<string>();
			CategoryNode = new List<System.Windows.Forms.TreeNode>();
			CategoryData = new List<ClassCategoryData>();
			AddInfoList = new List<List<string>>();
			AddInfoData = new List<List<ClassAddInfoData>>();
			DiaryData = new List<ClassDiaryData>();
			MoneyData = new List<ClassMoneyData>();
		}
	}

    [System.Serializable]
	public class ClassAddInfoData
	{
		public string ShortCut;
		public string Comment;
		public long Budget;
		public short Order;
		public bool Credit;
		public int CreditAccount;
		public int Day1;
		public int Day2;
		public int Month;

		public ClassAddInfoData()
		{
			ShortCut = "";
			Comment = "";
			Budget = 0;
			Order = 0;
			Credit = false;
			CreditAccount = 0;
			Day1 = 0;
			Day2 = 0;
			Month = 0;
		}
	}

	[System.Serializable]
	public class ClassMoneyData
	{
		public DateTime Date;
		public short Category;
		public long Money;
		public string Memo;
		public List<short> AddInfo;
		public long Tick;

		public ClassMoneyData()
		{
			// Date, Category and Money start at MaxValue, so an amount of zero or category 0 stays
			// distinguishable from an unset value.
			Date = DateTime.MaxValue;
			Category = short.MaxValue;
			Money = long.MaxValue;
			Memo = "";
			AddInfo = new List<short>();
			Tick = 0;
		}

		/// <summary>
		/// MemberwiseClone copies the value fields and the Memo reference; AddInfo is copied into a
		/// new list, so changing the clone's list leaves the original intact.
		/// </summary>
		public object Clone()
		{
			ClassMoneyData data = (ClassMoneyData)MemberwiseClone();
			data.AddInfo = new List<short>(AddInfo);
			return data;
		}
	}

	[System.Serializable]
	public class ClassCategoryData
	{
		public short Account;
		public long Budget;
		public string Comment;
		public bool Expand;
		public string ShortCut;

		public ClassCategoryData()
		{
			// Starts at short.MaxValue, like ClassMoneyData.Category.
			Account = short.MaxValue;
			Budget = 0;
			Comment = "";
			Expand = false;
			ShortCut = "";
		}
	}

	[System.Serializable]
	public class ClassColumnData
	{
		public string Name;
		public int Width;
		public int Order;
		public bool Visible;

		public ClassColumnData(string name, int width, int order, bool visible)
		{
			Name = name;
			Width = width;
			Order = order;
			Visible = visible;
		}
	}

	[System.Serializable]
	public class ClassRepeatDay
	{
		// 0:毎年 1:毎月 2:毎週 3:繰り返しなし
		public int Type;
		public int Month;
		// 0～27:日付 28:月末 29～:第n週の曜日
		public int Day;
		// 曜日
		public int Days;
		// 0:ずらさない 1:前にずらす 2:後ろにずらす
		public int Shift;
		// 2000年からの年数（-1:制限なし）
		public int BeginYear;
		public int BeginMonth;
		public int EndYear;
		public int EndMonth;

		public ClassRepeatDay()
		{
			// Defaults mean no repetition and no year limit on either side, with months spanning 0
			// to 11.
			Type = 3;
			Month = 0;
			Day = 0;
			Days = 0;
			Shift = 0;
			BeginYear = -1;
			BeginMonth = 0;
			EndYear = -1;
			EndMonth = 11;
		}
	}

	[System.Serializable]
	public class ClassDiaryData
	{
		public int Day;
		public int Column;
		public string Text;

		public ClassDiaryData(int day, int column, string text)
		{
			Day = day;
			Column = column;
			Text = text;
		}
	}
}
