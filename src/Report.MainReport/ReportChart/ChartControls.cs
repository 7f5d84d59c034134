/*
 * Draws simple charts as WPF shapes on a Canvas. ChartControlBase lays out a bold title above a
 * 420 by 180 canvas with a legend to its right. Its Show clears both and runs the subclass's Draw
 * through OnUI, which hands the work to InvokeHelper.InvokeOnCheck and logs any exception.
 * LineChartControl, PieChartControl and RankChartControl each turn a list of label and value pairs
 * into shapes and text, using the shared ten-brush palette.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Pro.Common;
using Report.MainReport.Log;

namespace Report.MainReport.ReportChart
{
    /// <summary>
    /// 图表的共同部分：标题与画布；数据可在任意线程交来，绘制在界面线程
    /// </summary>
    public abstract class ChartControlBase : UserControl
    {
        #region 成员

        protected const double ChartWidth = 420;
        protected const double ChartHeight = 180;

        /// <summary>
        /// Pie slices take these brushes by index modulo ten, so an eleventh item reuses the first
        /// colour; the line and rank charts use only the first brush.
        /// </summary>
        protected static readonly Brush[] Palette =
        {
            Brushes.SteelBlue, Brushes.DarkOrange, Brushes.SeaGreen, Brushes.IndianRed, Brushes.MediumPurple,
            Brushes.Goldenrod, Brushes.CadetBlue, Brushes.Sienna, Brushes.OliveDrab, Brushes.SlateGray
        };

        /// <summary>
        /// The fixed size with clipping cuts off anything drawn outside 420 by 180;
        /// RankChartControl changes the size in its constructor.
        /// </summary>
        protected readonly Canvas mCanvas = new Canvas { Width = ChartWidth, Height = ChartHeight, ClipToBounds = true };
        protected readonly StackPanel mLegend = new StackPanel { Margin = new Thickness(5, 0, 0, 0) };

        #endregion

        protected ChartControlBase(string aTitle)
        {
            StackPanel lPanel = new StackPanel { Margin = new Thickness(5) };
            lPanel.Children.Add(new TextBlock { Text = aTitle, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 5) });
            StackPanel lBody = new StackPanel { Orientation = Orientation.Horizontal };
            lBody.Children.Add(mCanvas);
            lBody.Children.Add(mLegend);
            lPanel.Children.Add(lBody);
            Content = lPanel;
        }

        /// <summary>
        /// 清空图表
        /// </summary>
        public void ClearChartData()
        {
            OnUI(() =>
            {
                mCanvas.Children.Clear();
                mLegend.Children.Clear();
            });
        }

        /// <summary>
        /// 清空后按数据重绘
        /// </summary>
        protected void Show(IList<KeyValuePair<string, double>> aItems)
        {
            OnUI(() =>
            {
                mCanvas.Children.Clear();
                mLegend.Children.Clear();
                // Draw is reached only with at least one item, which keeps the Max calls in the
                // subclasses from throwing on an empty sequence; a null or empty list leaves the
                // chart blank.
                if (aItems != null && aItems.Count > 0)
                {
                    Draw(aItems);
                }
            });
        }

        protected abstract void Draw(IList<KeyValuePair<string, double>> aItems);

        protected void OnUI(Action aAction)
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, aAction, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error("图表绘制异常：" + ex);
            }
        }

        protected void AddText(string aText, double aLeft, double aTop)
        {
            TextBlock lText = new TextBlock { Text = aText, FontSize = 10, Foreground = Brushes.Gray };
            Canvas.SetLeft(lText, aLeft);
            Canvas.SetTop(lText, aTop);
            mCanvas.Children.Add(lText);
        }

        protected void AddLegend(Brush aBrush, string aText)
        {
            StackPanel lRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 1, 0, 1) };
            lRow.Children.Add(new Rectangle { Width = 10, Height = 10, Fill = aBrush, Margin = new Thickness(0, 0, 4, 0) });
            lRow.Children.Add(new TextBlock { Text = aText, FontSize = 11 });
            mLegend.Children.Add(lRow);
        }
    }

    /// <summary>
    /// 折线图：每个点一项（横轴标签、数值）
    /// </summary>
    public abstract class LineChartControl : ChartControlBase
    {
        protected LineChartControl(string aTitle) : base(aTitle)
        {
        }

        protected override void Draw(IList<KeyValuePair<string, double>> aItems)
        {
            double lMax = aItems.Max(a => a.Value);
            // The plot band runs from y 12 to y 164, leaving room for the max label above and the
            // axis labels below.
            double lTop = 12, lBottom = ChartHeight - 16;
            // Points span x 10 to 410: with 7 items the step is 400 / 6 ≈ 66.7, and a single item
            // gets step 0 and sits at x 10.
            double lStep = aItems.Count > 1 ? (ChartWidth - 20) / (aItems.Count - 1) : 0;
            Polyline lLine = new Polyline { Stroke = Palette[0], StrokeThickness = 2 };
            for (int i = 0; i < aItems.Count; i++)
            {
                // Values scale against the largest one: with max 200, a value of 50 lands at 164 -
                // 50/200 * 152 = 126; if the max is zero or negative, every point sits on the
                // baseline.
                double lY = lMax > 0 ? lBottom - aItems[i].Value / lMax * (lBottom - lTop) : lBottom;
                lLine.Points.Add(new Point(10 + i * lStep, lY));
            }
            mCanvas.Children.Add(new Line { X1 = 0, X2 = ChartWidth, Y1 = lBottom, Y2 = lBottom, Stroke = Brushes.LightGray });
            mCanvas.Children.Add(lLine);
            // Only the max value and the first and last labels are written; the last label is
            // placed 70 from the right edge.
            AddText(lMax.ToString("0.##"), 0, 0);
            AddText(aItems[0].Key, 0, lBottom + 2);
            if (aItems.Count > 1)
            {
                AddText(aItems[aItems.Count - 1].Key, ChartWidth - 70, lBottom + 2);
            }
        }
    }

    /// <summary>
    /// 饼图：每块一项（名称、数值）
    /// </summary>
    public abstract class PieChartControl : ChartControlBase
    {
        protected PieChartControl(string aTitle) : base(aTitle)
        {
        }

        protected override void Draw(IList<KeyValuePair<string, double>> aItems)
        {
            // Negative values count as zero, both in the total and in each share.
            double lTotal = aItems.Sum(a => Math.Max(0, a.Value));
            double lRadius = ChartHeight / 2 - 5;
            Point lCenter = new Point(ChartHeight / 2, ChartHeight / 2);
            double lAngle = 0;
            for (int i = 0; i < aItems.Count; i++)
            {
                Brush lBrush = Palette[i % Palette.Length];
                // For example, values 30 and 10 give shares 0.75 and 0.25; with a zero total every
                // share is 0, and only legend rows are added.
                double lShare = lTotal > 0 ? Math.Max(0, aItems[i].Value) / lTotal : 0;
                AddLegend(lBrush, aItems[i].Key + " " + (lShare * 100).ToString("0.##") + "%");
                if (lShare <= 0)
                {
                    continue;
                }
                // A near-total share is drawn as a full ellipse, because an arc whose end point
                // coincides with its start would not draw a circle; the loop stops there.
                if (lShare >= 0.9999)
                {
                    Ellipse lAll = new Ellipse { Width = lRadius * 2, Height = lRadius * 2, Fill = lBrush };
                    Canvas.SetLeft(lAll, lCenter.X - lRadius);
                    Canvas.SetTop(lAll, lCenter.Y - lRadius);
                    mCanvas.Children.Add(lAll);
                    break;
                }
                double lEnd = lAngle + lShare * 2 * Math.PI;
                PathFigure lFigure = new PathFigure { StartPoint = lCenter, IsClosed = true };
                lFigure.Segments.Add(new LineSegment(PointAt(lCenter, lRadius, lAngle), true));
                // The large-arc flag is set for shares above one half, so the 0.75 slice sweeps
                // the long way from angle 0 to 1.5π.
                lFigure.Segments.Add(new ArcSegment(PointAt(lCenter, lRadius, lEnd), new Size(lRadius, lRadius), 0, lShare > 0.5, SweepDirection.Clockwise, true));
                mCanvas.Children.Add(new Path { Fill = lBrush, Data = new PathGeometry(new[] { lFigure }) });
                lAngle = lEnd;
            }
        }

        private static Point PointAt(Point aCenter, double aRadius, double aAngle)
        {
            // Angle 0 is at twelve o'clock and angles grow clockwise, since x uses the sine and y
            // subtracts the cosine in screen coordinates where y grows downward.
            return new Point(aCenter.X + aRadius * Math.Sin(aAngle), aCenter.Y - aRadius * Math.Cos(aAngle));
        }
    }

    /// <summary>
    /// 排行：每行一项（名称、数值），条的长度按最大值
    /// </summary>
    public abstract class RankChartControl : ChartControlBase
    {
        protected RankChartControl(string aTitle) : base(aTitle)
        {
            // Each rank row needs a 260-wide label column plus a bar up to 420 wide and its value
            // text, so the canvas is twice the chart width and its height is left automatic until
            // Draw sets it.
            mCanvas.Width = ChartWidth * 2;
            mCanvas.Height = double.NaN;
        }

        protected override void Draw(IList<KeyValuePair<string, double>> aItems)
        {
            double lMax = aItems.Max(a => a.Value);
            double lRowHeight = 18;
            for (int i = 0; i < aItems.Count; i++)
            {
                double lTop = i * lRowHeight;
                AddText((i + 1) + ". " + aItems[i].Key, 0, lTop);
                // Bars scale to the largest value over 420: with max 200, a value of 50 gives
                // width 105, and its value text goes at x 370; negative values give an empty bar.
                Rectangle lBar = new Rectangle { Height = 12, Width = lMax > 0 ? Math.Max(0, aItems[i].Value) / lMax * ChartWidth : 0, Fill = Palette[0] };
                Canvas.SetLeft(lBar, 260);
                Canvas.SetTop(lBar, lTop + 2);
                mCanvas.Children.Add(lBar);
                AddText(aItems[i].Value.ToString("0.##"), 265 + lBar.Width, lTop);
            }
            // The height grows by 18 per row, so ten rows take 180.
            mCanvas.Height = aItems.Count * lRowHeight;
        }
    }
}
