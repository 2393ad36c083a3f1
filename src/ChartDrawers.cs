/*
 * Draws bar and pie charts for a control's Paint event into a Metafile, then paints that image
 * onto the control. ChartPage holds the canvas. BeginDrawing sizes a fresh canvas to the control,
 * narrows the drawable width to stop before any child control, and opens a Graphics on it.
 * EndDrawing closes that Graphics, releases the device context and shows the result, so every draw
 * must call the two in that order. CanvasImage substitutes a bitmap kept in the metafile's Tag on
 * Mono. ClipboardNative flattens whichever image is current onto white for the clipboard.
 */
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
			/// <summary>
			/// The bar chart reads Points by period position, so each series needs one point per X
			/// label.
			/// </summary>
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

	// グラフを描くページ（メタファイルに描いてから画面に写す）
	public class ChartPage
	{
		/// <summary>
		/// Canvas keeps the last drawn image, so Redraw and clipboard copying can reuse it without
		/// drawing again.
		/// </summary>
		public Metafile Canvas;
		public Font LabelFont;

		protected Graphics graphics;

		/// <summary>
		/// The paint Graphics cannot draw while this handle is held, which is why EndDrawing
		/// releases it before calling DrawImage.
		/// </summary>
		protected IntPtr hdc;

		protected int canvasWidth;

		protected int canvasHeight;

		/// <summary>
		/// This is the right edge that charts may use, left of any child control on the drawing
		/// surface.
		/// </summary>
		protected int usableWidth;

		public void Redraw(PaintEventArgs e)
		{
			// Repaints the stored image; this assumes a chart has been drawn at least once so that
			// Canvas is set.
			e.Graphics.DrawImage(CanvasImage.Of(Canvas), new Point(0, 0));
		}

		protected void BeginDrawing(object sender, PaintEventArgs e)
		{
			canvasWidth = ((Control)sender).Width;
			canvasHeight = ((Control)sender).Height;
			//右側の設定欄を避ける
			usableWidth = canvasWidth;
			foreach (Control control in ((Control)sender).Controls)
			{
				// The result is the smallest Left among the child controls. For example, a
				// 600-pixel surface with a panel at Left 450 leaves 450.
				usableWidth = Math.Min(usableWidth, control.Left);
			}
			hdc = e.Graphics.GetHdc();
			if (Canvas != null)
			{
				(Canvas.Tag as Image)?.Dispose();
				Canvas.Dispose();
			}
			Canvas = new Metafile(hdc, new Rectangle(0, 0, canvasWidth, canvasHeight), MetafileFrameUnit.Pixel);
			// On Windows this draws into the metafile itself; on Mono it draws into the Tag
			// bitmap.
			graphics = Graphics.FromImage(CanvasImage.Target(Canvas, canvasWidth, canvasHeight));
			graphics.FillRectangle(Brushes.White, 0, 0, canvasWidth, canvasHeight);
		}

		protected void EndDrawing(PaintEventArgs e)
		{
			graphics.Dispose();
			e.Graphics.ReleaseHdc(hdc);
			e.Graphics.DrawImage(CanvasImage.Of(Canvas), new Point(0, 0));
		}
	}

	// 棒グラフ
	public class AccountTree : ChartPage
	{
		public string[] XLabels;
		public BalancePanel.ChartSeries[] Series;
		public bool ShowDetail;

		private SolidBrush textBrush;

		private Pen axisPen;

		private Pen gridPen;

		private string emptyMessage;

		private long[] scaleSteps;

		private int margin;

		private int gap;

		private int swatchSize;

		public AccountTree(Font font)
		{
			LabelFont = font;
			textBrush = new SolidBrush(Color.Black);
			axisPen = new Pen(Color.Black);
			gridPen = new Pen(Color.Gainsboro);
			emptyMessage = "データ不足";
			// The steps run 1, 2, 5, 10, 20, 50 and so on for 18 decades, giving 54 values with
			// the largest at 5×10^17.
			scaleSteps = new long[54];
			long unit = 1L;
			for (int i = 0; i < 18; i++)
			{
				scaleSteps[i * 3] = unit;
				scaleSteps[i * 3 + 1] = 2 * unit;
				scaleSteps[i * 3 + 2] = 5 * unit;
				unit *= 10;
			}
			margin = 10;
			gap = 2;
			swatchSize = 7;
		}

		public void DrawChart(object sender, PaintEventArgs e)
		{
			// Fewer than two periods, or no series, shows the empty message instead of a chart.
			if (XLabels.Length < 2 || Series == null || Series.Length == 0)
			{
				DrawEmpty(sender, e);
				return;
			}
			BeginDrawing(sender, e);
			//凡例
			int legendWidth = 0;
			int textHeight = (int)graphics.MeasureString("0", LabelFont).Height;
			for (int s = 0; s < Series.Length; s++)
			{
				int width = (int)graphics.MeasureString(Series[s].Name, LabelFont).Width;
				if (width > legendWidth)
				{
					legendWidth = width;
				}
			}
			// The legend width is the widest series name plus the swatch and gap, and the legend
			// is right-aligned inside usableWidth.
			legendWidth += swatchSize + gap;
			int legendX = usableWidth - legendWidth - margin;
			for (int s = 0; s < Series.Length; s++)
			{
				int legendY = margin + s * (textHeight + 3);
				SolidBrush swatchBrush = new SolidBrush(Series[s].Color);
				graphics.FillRectangle(swatchBrush, legendX, legendY + (textHeight - swatchSize) / 2, swatchSize, swatchSize);
				swatchBrush.Dispose();
				graphics.DrawString(Series[s].Name, LabelFont, textBrush, legendX + swatchSize + gap, legendY);
			}
			//目盛の幅を決める
			long maxValue = 0L;
			long minValue = 0L;
			for (int s = 0; s < Series.Length; s++)
			{
				for (int p = 0; p < Series[s].Points.Length; p++)
				{
					maxValue = Math.Max(maxValue, Series[s].Points[p].Value);
					minValue = Math.Min(minValue, Series[s].Points[p].Value);
				}
			}
			int plotTop = margin;
			int plotHeight = canvasHeight - textHeight - gap - margin * 2;
			// Each tick label needs textHeight + 10 pixels. For example, a 300-pixel plot with
			// 12-pixel text allows 13 ticks.
			int maxTicks = Math.Max(plotHeight / (textHeight + 10), 1);
			long step = scaleSteps[0];
			// Picks the first step that keeps the range within maxTicks - 1 intervals. For
			// example, with a range of 0 to 12,345 and 13 ticks, 12345 / 500 = 24 is too many, but
			// 12345 / 1000 = 12 fits, so step is 1000.
			for (int i = 0; i < scaleSteps.Length && (maxValue - minValue) / scaleSteps[i] > maxTicks - 1; i++)
			{
				step = scaleSteps[i + 1];
			}
			// Rounds up to the next multiple strictly above the value: 12,345 becomes 13,000, and
			// exactly 12,000 also becomes 13,000.
			maxValue = (maxValue / step + 1) * step;
			if (minValue < 0)
			{
				// Division truncates toward zero, so -1,500 with step 1,000 gives (-1 - 1) × 1000
				// = -2,000.
				minValue = (minValue / step - 1) * step;
			}
			int yLabelWidth = (int)Math.Max(graphics.MeasureString(maxValue.ToString("N0"), LabelFont).Width, graphics.MeasureString(minValue.ToString("N0"), LabelFont).Width);
			int plotLeft = margin + yLabelWidth + gap;
			int plotWidth = legendX - margin - plotLeft;
			int plotBottom = plotTop + plotHeight;
			//Y目盛
			for (long tick = minValue; tick <= maxValue; tick += step)
			{
				int y = ValueToY(tick, maxValue, minValue, plotTop, plotHeight);
				if (ShowDetail)
				{
					graphics.DrawLine(gridPen, plotLeft, y, plotLeft + plotWidth, y);
				}
				string label = tick.ToString("N0");
				graphics.DrawString(label, LabelFont, textBrush, plotLeft - gap - graphics.MeasureString(label, LabelFont).Width, y - textHeight / 2);
			}
			//棒（期間ごとに系列を並べる）
			int zeroY = ValueToY(0L, maxValue, minValue, plotTop, plotHeight);
			// Each period gets an equal slot. Bars share the middle 80% of it, leaving 10% padding
			// on each side.
			float slot = (float)plotWidth / XLabels.Length;
			float barWidth = slot * 0.8f / Series.Length;
			// Only every labelInterval-th label is drawn, sized from the first label. For example,
			// a 50-pixel label in a 20-pixel slot gives 60 / 20 + 1 = 4.
			int labelInterval = (int)(graphics.MeasureString(XLabels[0], LabelFont).Width + 10) / Math.Max((int)slot, 1) + 1;
			for (int p = 0; p < XLabels.Length; p++)
			{
				float slotX = plotLeft + slot * p;
				for (int s = 0; s < Series.Length; s++)
				{
					int y = ValueToY(Series[s].Points[p].Value, maxValue, minValue, plotTop, plotHeight);
					SolidBrush barBrush = new SolidBrush(Series[s].Color);
					// The bar runs between its value and the zero line, so negative bars hang
					// below the axis.
					graphics.FillRectangle(barBrush, slotX + slot * 0.1f + barWidth * s, Math.Min(y, zeroY), barWidth, Math.Abs(zeroY - y));
					barBrush.Dispose();
				}
				if (p % labelInterval == 0)
				{
					graphics.DrawString(XLabels[p], LabelFont, textBrush, slotX + (slot - graphics.MeasureString(XLabels[p], LabelFont).Width) / 2, plotBottom + gap);
				}
			}
			// The horizontal axis is drawn at zero rather than at the bottom of the plot.
			graphics.DrawLine(axisPen, plotLeft, zeroY, plotLeft + plotWidth, zeroY);
			graphics.DrawLine(axisPen, plotLeft, plotTop, plotLeft, plotBottom);
			EndDrawing(e);
		}

		public void DrawEmpty(object sender, PaintEventArgs e)
		{
			BeginDrawing(sender, e);
			SizeF size = graphics.MeasureString(emptyMessage, LabelFont);
			graphics.DrawString(emptyMessage, LabelFont, textBrush, (canvasWidth - margin * 2 - (int)size.Width) / 2, (canvasHeight - margin * 2 - (int)size.Height) / 2);
			EndDrawing(e);
		}

		private int ValueToY(long value, long max, long min, int top, int height)
		{
			// A linear map in long arithmetic that puts max at top and min at top + height. For
			// example, with min -2,000, max 13,000, top 10 and height 300, zero maps to 10 + 300 -
			// 2000 × 300 / 15000 = 270.
			return (int)(top + height - (value - min) * height / (max - min));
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
	public class AccountList : ChartPage
	{
		public AddInfoTabState.PieSlice[] Slices;

		private SolidBrush textBrush;

		private string emptyMessage;

		private int margin;

		private int swatchSize;

		public AccountList(Font font)
		{
			LabelFont = font;
			textBrush = new SolidBrush(Color.Black);
			emptyMessage = "データ不足";
			margin = 10;
			swatchSize = 7;
		}

		public void DrawChart(object sender, PaintEventArgs e)
		{
			BeginDrawing(sender, e);
			long total = 0L;
			for (int i = 0; i < Slices.Length; i++)
			{
				total += Slices[i].Amount;
			}
			// A total of zero, which includes having no slices, shows the empty message instead of
			// a pie.
			if (total <= 0L)
			{
				SizeF size = graphics.MeasureString(emptyMessage, LabelFont);
				graphics.DrawString(emptyMessage, LabelFont, textBrush, (canvasWidth - margin * 2 - (int)size.Width) / 2, (canvasHeight - margin * 2 - (int)size.Height) / 2);
				EndDrawing(e);
				return;
			}
			//凡例（名前・金額・割合）
			int textHeight = (int)graphics.MeasureString("0", LabelFont).Height;
			string[] labels = new string[Slices.Length];
			int legendWidth = 0;
			for (int i = 0; i < Slices.Length; i++)
			{
				// Each label shows name, amount and share to one decimal place; for example, 300
				// of 1,000 shows as 30.0%.
				labels[i] = Slices[i].Name + " " + Slices[i].Amount.ToString("N0") + " (" + (Slices[i].Amount * 100.0 / total).ToString("0.0") + "%)";
				legendWidth = Math.Max(legendWidth, (int)graphics.MeasureString(labels[i], LabelFont).Width);
			}
			// The pie is as large as both the height and the width left beside the legend allow.
			int diameter = Math.Min(usableWidth - legendWidth - swatchSize - margin * 4, canvasHeight - margin * 2);
			int legendX = margin * 3 + diameter;
			//扇形（12時から時計回り）
			float angle = -90f;
			for (int i = 0; i < Slices.Length; i++)
			{
				// Each slice's sweep is proportional to its amount: 300 of 1,000 gives 108
				// degrees.
				float sweep = (float)(Slices[i].Amount * 360.0 / total);
				SolidBrush sliceBrush = new SolidBrush(Slices[i].Color);
				graphics.FillPie(sliceBrush, margin, margin, diameter, diameter, angle, sweep);
				graphics.FillRectangle(sliceBrush, legendX, margin + i * (textHeight + 3) + (textHeight - swatchSize) / 2, swatchSize, swatchSize);
				sliceBrush.Dispose();
				graphics.DrawString(labels[i], LabelFont, textBrush, legendX + swatchSize + 2, margin + i * (textHeight + 3));
				angle += sweep;
			}
			graphics.DrawEllipse(Pens.Black, margin, margin, diameter, diameter);
			EndDrawing(e);
		}
	}

	//グラフの描き先（Monoのlibgdiplusはメタファイルに記録できないので、そこではTagに持たせたビットマップに描く）
	public static class CanvasImage
	{
		/// <summary>
		/// Mono is detected by whether the Mono.Runtime type exists.
		/// </summary>
		static readonly bool NoMetafileRecording = Type.GetType("Mono.Runtime") != null;

		public static Image Target(Metafile canvas, int width, int height)
		{
			if (NoMetafileRecording == false)
			{
				return canvas;
			}
			// Bitmap rejects a zero size, so each side is at least 1. Storing the bitmap in Tag is
			// how Of and BeginDrawing find it again.
			canvas.Tag = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
			return (Image)canvas.Tag;
		}

		public static Image Of(Metafile canvas)
		{
			// Returns the Tag bitmap when there is one, and otherwise the metafile itself.
			return canvas.Tag as Image ?? canvas;
		}
	}

	public class ClipboardNative
	{
		//メタファイルをビットマップにしてクリップボードに置く
		public static bool CopyImage(IntPtr owner, Metafile image)
		{
			try
			{
				Image picture = CanvasImage.Of(image);
				// The image is drawn onto a white bitmap of the same size, so areas left unpainted
				// come out white on the clipboard.
				Bitmap bitmap = new Bitmap(picture.Width, picture.Height);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					g.DrawImage(picture, 0, 0, picture.Width, picture.Height);
				}
				Clipboard.SetImage(bitmap);
				return true;
			}
			catch
			{
				// Any failure while drawing or setting the clipboard is reported as false.
				return false;
			}
		}
	}
}
