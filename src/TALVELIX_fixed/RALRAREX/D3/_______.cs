using System;
using System.Collections.Generic;

namespace Kakeibo
{
	[System.Serializable]
	public class ClassRecord
	{
		public System.Collections.ArrayList Config;
		public List<string> AutoCompleteString;
		public List<System.Windows.Forms.TreeNode> CategoryNode;
		public List<ClassCategoryData> CategoryData;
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
}
