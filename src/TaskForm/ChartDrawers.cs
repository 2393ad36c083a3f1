using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Kakeibo
{
	// 棒グラフの系列
	public class BalancePanel
	{
		public class ChartSeries
		{
			public ChartPoint[] Points;
			public string Name;
			public Color Color;
		}

		public class ChartPoint
		{
			public int Index;
			public long Value;

			public ChartPoint(int index, long value)
			{
				Index = index;
				Value = value;
			}
		}
	}

	// 棒グラフ
	public class AccountTree
	{
		public Metafile Canvas;
		public string[] XLabels;
		public BalancePanel.ChartSeries[] Series;
		public bool ShowDetail;
		public Font LabelFont;

		public void DrawChart(object sender, PaintEventArgs e)
		{
		}

		public void DrawEmpty(object sender, PaintEventArgs e)
		{
		}

		public void Redraw(PaintEventArgs e)
		{
		}
	}

	// 円グラフの扇形
	public class AddInfoTabState
	{
		public class PieSlice
		{
			public string Name;
			public Color Color;
			public long Amount;
		}
	}

	// 円グラフ
	public class AccountList
	{
		public Metafile Canvas;
		public AddInfoTabState.PieSlice[] Slices;
		public Font LabelFont;

		public void DrawChart(object sender, PaintEventArgs e)
		{
		}

		public void Redraw(PaintEventArgs e)
		{
		}
	}

	public class ClipboardNative
	{
		public static bool CopyImage(IntPtr owner, Metafile image)
		{
			return false;
		}
	}
}
