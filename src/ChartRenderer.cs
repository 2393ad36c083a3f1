/*
 * Renders a line chart of integer-valued series into a metafile sized to the control being
 * painted, then draws that metafile onto the paint surface. PaintChart places a legend at the top
 * right, x labels under the plot and y labels to its left, picks a 1-2-5 tick step that fits the
 * height, and then draws the grid, the axes, the series lines and the markers. Every paint must
 * open with BeginDrawing and close with EndDrawing. BeginDrawing reads the control size, takes the
 * device context, replaces Canvas and opens the shared graphics field. EndDrawing disposes that
 * graphics, releases the context and blits Canvas. DrawCanvas shows the last Canvas again without
 * laying the chart out.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Kakeibo
{
	public class ChartRenderer
	{
		public class ChartSeries
		{
			/// <summary>
			/// Consecutive array entries are joined by straight lines in array order, so points are
			/// expected to be ordered by Index.
			/// </summary>
			public ChartPoint[] Points;

			public string Label;

			public Color Color;

			public DashStyle DashStyle;

			public ChartSeries()
			{
				DashStyle = DashStyle.Solid;
			}
		}

		public class ChartPoint
		{
			/// <summary>
			/// X position, 0 to XLabels.Length - 1, mapped by IndexToX; points at the first or last
			/// index get no marker.
			/// </summary>
			public int Index;

			public long Value;

			public ChartPoint(int index, long value)
			{
				Index = index;
				Value = value;
			}
		}

		/// <summary>
		/// Recreated on every BeginDrawing; the previous metafile is disposed first, along with any
		/// Image held in its Tag.
		/// </summary>
		public Metafile Canvas;

		public string[] XLabels;

		public ChartSeries[] Series;

		public bool ShowXGrid;

		public bool ShowYGrid;

		public bool ShowMarkers;

		public Font LabelFont;

		public int MarginTop;

		public int MarginBottom;

		public int MarginLeft;

		public int MarginRight;

		private Graphics graphics;

		private IntPtr hdc;

		private SolidBrush textBrush;

		private Pen axisPen;

		private Pen gridPen;

		private string emptyMessage;

		private long[] scaleSteps;

		private int canvasWidth;

		private int canvasHeight;

		private int legendLineSpacing;

		private int xLabelGap;

		private int legendGap;

		private int swatchGap;

		private int yLabelGap;

		private int xLabelSpacing;

		private int yLabelSpacing;

		private int swatchSize;

		public ChartRenderer(Font font)
		{
			LabelFont = font;
			textBrush = new SolidBrush(Color.Black);
			axisPen = new Pen(Color.Black);
			gridPen = new Pen(Color.Gainsboro);
			emptyMessage = "データ不足";
			// Builds the candidate tick steps 1, 2, 5, 10, 20, 50, … up to 5×10^17 (18 decades × 3
			// = 54 entries), which PaintChart tries in ascending order.
			scaleSteps = new long[54];
			long unit = 1L;
			for (int i = 0; i < 18; i++)
			{
				scaleSteps[i * 3] = unit;
				scaleSteps[i * 3 + 1] = 2 * unit;
				scaleSteps[i * 3 + 2] = 5 * unit;
				unit *= 10;
			}
			ShowXGrid = true;
			ShowYGrid = true;
			ShowMarkers = true;
			swatchSize = 7;
			MarginRight = 10;
			MarginTop = 10;
			MarginLeft = 10;
			MarginBottom = 10;
			legendLineSpacing = 3;
			xLabelGap = 2;
			legendGap = 2;
			swatchGap = 2;
			yLabelGap = 2;
			xLabelSpacing = 10;
			yLabelSpacing = 10;
		}

		/// <summary>
		/// Repaints the stored Canvas at the origin without re-measuring or redrawing anything.
		/// </summary>
		public void DrawCanvas(PaintEventArgs e)
		{
			e.Graphics.DrawImage(CanvasImage.Of(Canvas), new Point(0, 0));
		}

		/// <summary>
		/// Runs its own Begin/End pair, so it replaces Canvas with a white image carrying only the
		/// message.
		/// </summary>
		public void PaintEmptyMessage(object sender, PaintEventArgs e)
		{
			BeginDrawing(sender, e);
			SizeF size = graphics.MeasureString(emptyMessage, LabelFont);
			int x = (canvasWidth - MarginLeft - MarginRight - (int)size.Width) / 2;
			int y = (canvasHeight - MarginTop - MarginBottom - (int)size.Height) / 2;
			graphics.DrawString(emptyMessage, LabelFont, textBrush, x, y);
			EndDrawing(e);
		}

		public void PaintChart(object sender, PaintEventArgs e)
		{
			// IndexToX divides by count - 1, so at least two x labels are needed before any x
			// position can be computed.
			if (XLabels.Length < 2 || Series == null || Series.Length == 0)
			{
				PaintEmptyMessage(sender, e);
				return;
			}
			BeginDrawing(sender, e);
			int legendWidth = 0;
			int textHeight = 0;
			// The legend width comes from the widest non-empty label. textHeight keeps the height
			// of the last label measured and serves as the line height for all text; it stays 0
			// when every label is empty.
			for (int i = 0; i < Series.Length; i++)
			{
				if (Series[i].Label != "")
				{
					SizeF labelSize = graphics.MeasureString(Series[i].Label, LabelFont);
					if (labelSize.Width > legendWidth)
					{
						legendWidth = (int)labelSize.Width;
					}
					textHeight = (int)labelSize.Height;
				}
			}
			legendWidth += swatchSize + swatchGap;
			int legendY = MarginTop;
			// Right-aligns the legend block against the right margin.
			int legendX = canvasWidth - legendWidth - MarginRight;
			for (int i = 0; i < Series.Length; i++)
			{
				if (Series[i].Label != "")
				{
					graphics.DrawString(Series[i].Label, LabelFont, Brushes.Black, legendX + swatchSize + swatchGap, legendY);
					SolidBrush swatchBrush = new SolidBrush(Series[i].Color);
					// Centers the swatch on its text line; for example, textHeight 15 with
					// swatchSize 7 gives a 4-pixel offset.
					graphics.FillRectangle(swatchBrush, legendX, legendY + (textHeight - swatchSize) / 2, swatchSize, swatchSize);
					swatchBrush.Dispose();
					legendY += textHeight + legendLineSpacing;
				}
			}
			int maxXLabelWidth = 0;
			for (int i = 0; i < XLabels.Length; i++)
			{
				SizeF xLabelSize = graphics.MeasureString(XLabels[i], LabelFont);
				if (xLabelSize.Width > maxXLabelWidth)
				{
					maxXLabelWidth = (int)xLabelSize.Width;
				}
			}
			// Reserves one text line plus a gap under the plot for the x labels.
			int plotHeight = canvasHeight - textHeight - xLabelGap - MarginTop - MarginBottom;
			int plotTop = MarginTop;
			int plotBottom = plotTop + plotHeight;
			long maxValue = long.MinValue;
			long minValue = long.MaxValue;
			for (int s = 0; s < Series.Length; s++)
			{
				for (int p = 0; p < Series[s].Points.Length; p++)
				{
					long value = Series[s].Points[p].Value;
					if (value > maxValue)
					{
						maxValue = value;
					}
					if (value < minValue)
					{
						minValue = value;
					}
				}
			}
			// Takes the first step whose count of intervals fits maxTicks, or the last entry if
			// none fits. When all values are positive, the span is measured from zero because the
			// axis starts there. Example: max 1234, maxTicks 8 gives counts 1234, 617, 246, 123,
			// 61, 24, 12 and then 6 at step 200, so the step is 200.
			int stepIndex = 0;
			// For example, plotHeight 200 with textHeight 15 allows 200 / 25 = 8 ticks.
			int maxTicks = plotHeight / (textHeight + yLabelSpacing);
			long step;
			long tickCount;
			do
			{
				step = scaleSteps[stepIndex];
				tickCount = ((!(minValue > 0)) ? ((maxValue - minValue) / step) : (maxValue / step));
				stepIndex++;
			}
			while (tickCount > maxTicks && stepIndex < scaleSteps.Length);
			// Rounds the top to the next step multiple strictly above max, even when max is
			// already a multiple: 1234 becomes 1400, and 1200 also becomes 1400.
			long quotient = maxValue / step;
			maxValue = (quotient + 1) * step;
			if (minValue >= 0)
			{
				minValue = 0L;
			}
			else
			{
				// Division truncates toward zero, so with step 100 a minimum of -150 gives -1 and
				// then -200, and -200 gives -300.
				quotient = minValue / step;
				minValue = (quotient - 1) * step;
			}
			// The y label column fits the wider of the top and bottom values formatted with group
			// separators. It is at least half the widest x label, so the first centered x label
			// stays inside the margin.
			int yLabelWidth = 0;
			SizeF maxLabelSize = graphics.MeasureString(maxValue.ToString("N0"), LabelFont);
			int labelWidth = (int)maxLabelSize.Width;
			if (labelWidth > yLabelWidth)
			{
				yLabelWidth = labelWidth;
			}
			SizeF minLabelSize = graphics.MeasureString(minValue.ToString("N0"), LabelFont);
			labelWidth = (int)minLabelSize.Width;
			if (labelWidth > yLabelWidth)
			{
				yLabelWidth = labelWidth;
			}
			if (maxXLabelWidth / 2 > yLabelWidth)
			{
				yLabelWidth = maxXLabelWidth / 2;
			}
			// The plot gets the width left between the y label column and the legend.
			int plotWidth = canvasWidth - MarginRight - yLabelWidth - yLabelGap - legendGap - swatchSize - swatchGap - legendWidth - MarginLeft;
			int plotLeft = MarginLeft + yLabelWidth + yLabelGap;
			int plotRight = plotLeft + plotWidth;
			// Thins the x labels so they fit. For example, plotWidth 300 with 40-pixel labels fits
			// 300 / 50 + 1 = 7, and 31 labels then give an interval of 31 / 7 + 1 = 5. The
			// interval is never below 1, and even 12 labels give 2.
			int maxXLabels = plotWidth / (maxXLabelWidth + xLabelSpacing) + 1;
			int xLabelInterval = XLabels.Length / maxXLabels + 1;
			int xIndex = 0;
			while (xIndex < XLabels.Length)
			{
				int x = IndexToX(xIndex, XLabels.Length, plotLeft, plotWidth);
				if (ShowXGrid)
				{
					graphics.DrawLine(gridPen, x, plotTop, x, plotBottom);
				}
				// Draws a 3-pixel tick rising from the x axis.
				graphics.DrawLine(axisPen, x, plotBottom, x, plotBottom - 3);
				// Labels inside the last interval are skipped so they cannot collide with the
				// final label, which is drawn at plotRight below; their grid lines and ticks are
				// still drawn.
				if (xIndex < XLabels.Length - xLabelInterval)
				{
					graphics.DrawString(XLabels[xIndex], LabelFont, textBrush, x - graphics.MeasureString(XLabels[xIndex], LabelFont).Width / 2f, plotBottom + xLabelGap);
				}
				xIndex += xLabelInterval;
			}
			if (ShowXGrid)
			{
				graphics.DrawLine(gridPen, plotRight, plotTop, plotRight, plotBottom);
			}
			graphics.DrawLine(axisPen, plotRight, plotBottom, plotRight, plotBottom - 3);
			graphics.DrawString(XLabels[XLabels.Length - 1], LabelFont, textBrush, plotRight - graphics.MeasureString(XLabels[XLabels.Length - 1], LabelFont).Width / 2f, plotBottom + xLabelGap);
			long tickValue;
			// Starts one step above the minimum, so the bottom value gets neither a label nor a
			// grid line; the x axis marks that level.
			for (tickValue = minValue + step; tickValue <= maxValue; tickValue += step)
			{
				int y = ValueToY(tickValue, maxValue, minValue, plotTop, plotHeight);
				if (ShowYGrid)
				{
					graphics.DrawLine(gridPen, plotLeft, y, plotRight, y);
				}
				int tickLabelWidth = (int)graphics.MeasureString(tickValue.ToString("N0"), LabelFont).Width;
				// Right-aligns the label against the plot edge and centers it vertically on the
				// grid line.
				graphics.DrawString(tickValue.ToString("N0"), LabelFont, textBrush, plotLeft - yLabelGap - tickLabelWidth, y - textHeight / 2);
			}
			// Draws a zero line only when the range straddles zero; plotBottom - plotTop equals
			// plotHeight.
			if (maxValue > 0 && minValue < 0)
			{
				int zeroY = ValueToY(0L, maxValue, minValue, plotTop, plotBottom - plotTop);
				graphics.DrawLine(axisPen, plotLeft, zeroY, plotRight, zeroY);
			}
			int pointCount = XLabels.Length;
			for (int s = 0; s < Series.Length; s++)
			{
				Pen linePen = new Pen(Series[s].Color);
				linePen.DashStyle = Series[s].DashStyle;
				SolidBrush markerBrush = new SolidBrush(Series[s].Color);
				int count = Series[s].Points.Length;
				for (int p = 0; p < count; p++)
				{
					int x1 = IndexToX(Series[s].Points[p].Index, pointCount, plotLeft, plotWidth);
					// MarginTop is the same value as plotTop.
					int y1 = ValueToY(Series[s].Points[p].Value, maxValue, minValue, MarginTop, plotHeight);
					// The last point has no successor. Lines join neighboring points even when
					// their indexes skip values.
					if (p < count - 1)
					{
						int x2 = IndexToX(Series[s].Points[p + 1].Index, pointCount, plotLeft, plotWidth);
						int y2 = ValueToY(Series[s].Points[p + 1].Value, maxValue, minValue, MarginTop, plotHeight);
						graphics.DrawLine(linePen, x1, y1, x2, y2);
					}
					int pointIndex = Series[s].Points[p].Index;
					if (pointIndex > 0 && pointIndex < pointCount - 1 && ShowMarkers)
					{
						// A 7×7 square centered on the point.
						graphics.FillRectangle(markerBrush, x1 - 3, y1 - 3, 7, 7);
					}
				}
				linePen.Dispose();
				markerBrush.Dispose();
			}
			// The axes are drawn last so they lie over the grid and the series lines.
			graphics.DrawLine(axisPen, plotLeft, plotBottom, plotRight, plotBottom);
			graphics.DrawLine(axisPen, plotLeft, plotTop, plotLeft, plotBottom);
			EndDrawing(e);
		}

		/// <summary>
		/// sender must be a Control. The new metafile is created against the paint surface's device
		/// context, and all later drawing goes through the graphics field opened here onto a white
		/// background.
		/// </summary>
		private void BeginDrawing(object sender, PaintEventArgs e)
		{
			canvasWidth = ((Control)sender).Width;
			canvasHeight = ((Control)sender).Height;
			hdc = e.Graphics.GetHdc();
			if (Canvas != null)
			{
				(Canvas.Tag as Image)?.Dispose();
				Canvas.Dispose();
			}
			Canvas = new Metafile(hdc, new Rectangle(0, 0, canvasWidth, canvasHeight), MetafileFrameUnit.Pixel);
			graphics = Graphics.FromImage(CanvasImage.Target(Canvas, canvasWidth, canvasHeight));
			SolidBrush background = new SolidBrush(Color.White);
			graphics.FillRectangle(background, 0, 0, canvasWidth, canvasHeight);
			background.Dispose();
		}

		/// <summary>
		/// Disposes the drawing graphics before the canvas is shown. The device context must be
		/// released before e.Graphics can draw the image.
		/// </summary>
		private void EndDrawing(PaintEventArgs e)
		{
			graphics.Dispose();
			e.Graphics.ReleaseHdc(hdc);
			e.Graphics.DrawImage(CanvasImage.Of(Canvas), new Point(0, 0));
		}

		/// <summary>
		/// Maps an index linearly onto the width: 0 maps to left and count - 1 to left + width. For
		/// example, count 5, width 200 and index 2 give left + 100. It multiplies before dividing
		/// so the integer result keeps its precision.
		/// </summary>
		private int IndexToX(int index, int count, int left, int width)
		{
			return left + width * index / (count - 1);
		}

		private int ValueToY(long value, long max, long min, int top, int height)
		{
			// min maps to the bottom (top + height) and max to top. For example, min 0, max 1400,
			// height 200 and value 700 give top + 100.
			return (int)((long)top + (long)height - System.Math.Abs(value - min) * height / System.Math.Abs(max - min));
		}
	}
}
