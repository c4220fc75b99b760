/*
 * Draws a line chart of DataSource, with both axes running from zero to the largest X and Y
 * rounded up to a multiple of ten. GetPlotRect and GetAxisMax give GetCurvePoints and OnRender the
 * same geometry, so the grid labels and the polyline share one scale. Each property setter calls
 * InvalidateVisual to schedule a new OnRender. Rendering needs at least one point in DataSource
 * and non-null DashPen, XUnit and YUnit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// A line chart of DataSource: axes, a dashed grid with value labels, the units and the
    /// polyline. The plot fills the element less fixed margins; both axes start at 0.
    /// </summary>
    public class DrawPolyLine : FrameworkElement
    {
        #region Layout
        private const double MARGIN_LEFT = 40;
        private const double MARGIN_TOP = 20;
        private const double MARGIN_RIGHT = 25;
        private const double MARGIN_BOTTOM = 25;
        // Size used while the element has not been laid out yet
        private const double FALLBACK_WIDTH = 400;
        private const double FALLBACK_HEIGHT = 200;
        /// <summary>
        /// Ten divisions per axis, so OnRender draws eleven lines and eleven labels in each
        /// direction.
        /// </summary>
        private const int GRID_LINES = 10;
        #endregion

        #region Properties
        private PointCollection m_pcDataSource;
        private string m_strXUnit;
        private string m_strYUnit;
        private Pen m_penPoly;
        private Pen m_penDash;
        private Pen m_penAxis;
        private Brush m_brushText;

        /// <summary>
        /// Changes made inside the current collection do not repaint, since only this setter
        /// invalidates; assign a new collection to redraw.
        /// </summary>
        public PointCollection DataSource
        {
            get { return m_pcDataSource; }
            set { m_pcDataSource = value; InvalidateVisual(); }
        }

        public string XUnit
        {
            get { return m_strXUnit; }
            set { m_strXUnit = value; InvalidateVisual(); }
        }

        public string YUnit
        {
            get { return m_strYUnit; }
            set { m_strYUnit = value; InvalidateVisual(); }
        }

        public Pen PolyPen
        {
            get { return m_penPoly; }
            set { m_penPoly = value; InvalidateVisual(); }
        }

        public Pen DashPen
        {
            get { return m_penDash; }
            set { m_penDash = value; InvalidateVisual(); }
        }

        public Pen AxisPen
        {
            get { return m_penAxis; }
            set { m_penAxis = value; InvalidateVisual(); }
        }

        public Brush TextColor
        {
            get { return m_brushText; }
            set { m_brushText = value; InvalidateVisual(); }
        }
        #endregion

        #region Geometry
        private Rect GetPlotRect()
        {
            // Before the first layout ActualWidth and ActualHeight are 0, so 400 by 200 is
            // assumed, which gives a 335 by 155 plot at (40, 20).
            double dWidth = ActualWidth > 0 ? ActualWidth : FALLBACK_WIDTH;
            double dHeight = ActualHeight > 0 ? ActualHeight : FALLBACK_HEIGHT;
            // Each side is at least 1, since a Rect with a negative size throws.
            return new Rect(MARGIN_LEFT, MARGIN_TOP,
                            Math.Max(1, dWidth - MARGIN_LEFT - MARGIN_RIGHT),
                            Math.Max(1, dHeight - MARGIN_TOP - MARGIN_BOTTOM));
        }

        // Axis end: the largest value rounded up to a multiple of 10, at least 10
        private static double GetAxisMax(double dMax)
        {
            // For example 37 becomes 40 and 40 stays 40, while 5, 0 or any negative value becomes
            // 10. The result is never zero, so the scaling never divides by zero.
            return Math.Max(10, Math.Ceiling(dMax / 10) * 10);
        }

        /// <summary>
        /// The plotted points in this element's coordinates, one per DataSource point.
        /// </summary>
        public PointCollection GetCurvePoints()
        {
            Rect rcPlot = GetPlotRect();
            double dXMax = GetAxisMax(DataSource.Max(pt => pt.X));
            double dYMax = GetAxisMax(DataSource.Max(pt => pt.Y));
            PointCollection points = new PointCollection();
            foreach (Point pt in DataSource)
            {
                // Y is flipped because screen Y grows downward. With the 335 by 155 plot at (40,
                // 20) and axis ends 40 and 10, the point (20, 5) maps to (207.5, 97.5).
                points.Add(new Point(rcPlot.Left + pt.X / dXMax * rcPlot.Width,
                                     rcPlot.Bottom - pt.Y / dYMax * rcPlot.Height));
            }
            return points;
        }
        #endregion

        #region Render
        protected override void OnRender(DrawingContext dc)
        {
            Rect rcPlot = GetPlotRect();
            double dXMax = GetAxisMax(DataSource.Max(pt => pt.X));
            double dYMax = GetAxisMax(DataSource.Max(pt => pt.Y));
            // Dashing a clone leaves the caller's pen unchanged, even when that pen is frozen.
            Pen penGrid = DashPen.Clone();
            penGrid.DashStyle = DashStyles.Dash;

            for (int i = 0; i <= GRID_LINES; i++)
            {
                double dX = rcPlot.Left + rcPlot.Width * i / GRID_LINES;
                double dY = rcPlot.Bottom - rcPlot.Height * i / GRID_LINES;
                dc.DrawLine(penGrid, new Point(dX, rcPlot.Top), new Point(dX, rcPlot.Bottom));
                dc.DrawLine(penGrid, new Point(rcPlot.Left, dY), new Point(rcPlot.Right, dY));

                // Label i reads dXMax * i / 10, so an axis end of 40 gives 0, 4, 8 and so on up to
                // 40.
                FormattedText ftX = CreateText((dXMax * i / GRID_LINES).ToString("0.#"));
                dc.DrawText(ftX, new Point(dX - ftX.Width / 2, rcPlot.Bottom + 3));
                FormattedText ftY = CreateText((dYMax * i / GRID_LINES).ToString("0.#"));
                dc.DrawText(ftY, new Point(rcPlot.Left - ftY.Width - 3, dY - ftY.Height / 2));
            }

            dc.DrawLine(AxisPen, rcPlot.BottomLeft, rcPlot.BottomRight);
            dc.DrawLine(AxisPen, rcPlot.BottomLeft, rcPlot.TopLeft);
            FormattedText ftXUnit = CreateText(XUnit);
            dc.DrawText(ftXUnit, new Point(rcPlot.Right + 8, rcPlot.Bottom - ftXUnit.Height / 2));
            FormattedText ftYUnit = CreateText(YUnit);
            dc.DrawText(ftYUnit, new Point(rcPlot.Left - ftYUnit.Width / 2, rcPlot.Top - ftYUnit.Height - 6));

            PointCollection points = GetCurvePoints();
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                // The figure is unfilled and open, so only the stroke shows; points are joined in
                // DataSource order, not sorted by X.
                ctx.BeginFigure(points[0], false, false);
                ctx.PolyLineTo(points.Skip(1).ToList(), true, true);
            }
            geometry.Freeze();
            dc.DrawGeometry(null, PolyPen, geometry);
        }

        private FormattedText CreateText(string strText)
        {
            // The text is measured at this element's DPI, so the Width and Height used above to
            // centre labels match the drawn text.
            return new FormattedText(strText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                     new Typeface("Arial"), 10, TextColor,
                                     VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }
        #endregion
    }
}
