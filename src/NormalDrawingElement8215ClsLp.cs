using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// The control curve of the Curve page: duty in % on X, the control value of the mode on Y
    /// (speed ratio in %, current, power or speed). HandleCtrlModeCurveShow fills the tables; the
    /// plot area is the one gridCLCurve_MouseMove reads: X 50 to 435, Y 35 (top) to 193 (0).
    /// </summary>
    public class NormalDrawingElement8215ClsLp : FrameworkElement
    {
        #region Plot area
        private const double PLOT_LEFT = 50;
        private const double PLOT_RIGHT = 435;
        private const double PLOT_TOP = 35;
        private const double PLOT_BOTTOM = 193;
        // The most points a curve has: 0, XON0, XON0, XON, XON, 98, 98, 100
        private const int MAX_POINTS = 8;
        #endregion

        #region Curve data
        public float[] m_fTableCurveDuty = new float[MAX_POINTS];
        public float[] m_fTableCurvesRPM = new float[MAX_POINTS];
        // Stop-voltage settings handed over with the curve; they are not drawn.
        public ushort wStopVLow;
        public ushort wStopVRange;
        public ushort wStopVLowVRange;
        public float fStopSminDutyHyster;
        // Y value at the top of the plot area
        public float fYAxisMax;

        private int m_iPointCount;
        private byte m_byCtrlMode;
        private byte m_byCurveEn;
        private byte m_byPwmX98En;
        #endregion

        #region Settings
        public void SetCtrlCurveParam(byte byCurveEn, byte byPwmX98En, byte byPwmRevEn)
        {
            // The caller writes reversed duties into the table itself, so byPwmRevEn needs nothing here.
            m_byCurveEn = byCurveEn;
            m_byPwmX98En = byPwmX98En;
        }

        /// <summary>
        /// Takes the control mode and sets the point count of the closed-loop layout: 5, one more
        /// when the PWM-off point pair is drawn (byPwmOffDis not 1), one more for the 98 % edge and
        /// one more when the curve is enabled with it. Runs after SetCtrlCurveParam; Vo mode and
        /// some branches set the count again with SetPointCount.
        /// </summary>
        public void InitPointCount(byte byPwmOffDis, byte byCtrlMode)
        {
            m_byCtrlMode = byCtrlMode;
            m_iPointCount = (byCtrlMode == 0 || byPwmOffDis == 1) ? 5 : 6;
            if (m_byPwmX98En == 1)
            {
                m_iPointCount += (m_byCurveEn == 1) ? 2 : 1;
            }
        }

        public void SetPointCount(int iPointCount)
        {
            m_iPointCount = iPointCount;
        }

        public void SetYMaxSel(byte byYMaxSel)
        {
            // The caller already moves the 98-100 % points by byYMaxSel.
        }
        #endregion

        #region Render
        // gridCLCurve_MouseMove reads Vo mode as (x - 55) / 378 and the other modes as (x - 50) / 383.
        private double DutyToX(double dDuty)
        {
            return (m_byCtrlMode == 0) ? 55 + dDuty * 3.78 : PLOT_LEFT + dDuty * 3.83;
        }

        private double ValueToY(double dValue)
        {
            return PLOT_BOTTOM - dValue / fYAxisMax * (PLOT_BOTTOM - PLOT_TOP);
        }

        // Puts a thin line on the middle of a pixel so that it stays sharp
        private static double Snap(double dPos)
        {
            return (int)dPos + DrawingConstants.HalfOfPenThickness;
        }

        protected override void OnRender(DrawingContext dc)
        {
            Pen penAxis = new Pen(Brushes.Gray, DrawingConstants.PenThickness);
            Pen penGrid = new Pen(Brushes.LightGray, DrawingConstants.PenThickness) { DashStyle = DashStyles.Dash };
            Pen penCurve = new Pen(Brushes.OrangeRed, DrawingConstants.PenThickness * 2);

            int iCols = DrawingConstants.Columms;
            for (int i = 0; i <= iCols; i++)
            {
                double dX = Snap(DutyToX(100.0 * i / iCols));
                double dY = Snap(PLOT_BOTTOM - (PLOT_BOTTOM - PLOT_TOP) * i / iCols);
                dc.DrawLine(penGrid, new Point(dX, PLOT_TOP), new Point(dX, PLOT_BOTTOM));
                dc.DrawLine(penGrid, new Point(PLOT_LEFT, dY), new Point(PLOT_RIGHT, dY));

                FormattedText ftX = CreateText((100 * i / iCols).ToString());
                dc.DrawText(ftX, new Point(dX - ftX.Width / 2, PLOT_BOTTOM + 2));
                FormattedText ftY = CreateText((fYAxisMax * i / iCols).ToString("0.##"));
                dc.DrawText(ftY, new Point(PLOT_LEFT - ftY.Width - 3, dY - ftY.Height / 2));
            }

            dc.DrawLine(penAxis, new Point(PLOT_LEFT, Snap(PLOT_BOTTOM)), new Point(PLOT_RIGHT, Snap(PLOT_BOTTOM)));
            dc.DrawLine(penAxis, new Point(Snap(PLOT_LEFT), PLOT_TOP), new Point(Snap(PLOT_LEFT), PLOT_BOTTOM));
            FormattedText ftUnit = CreateText(m_byCtrlMode == 0 ? "%" : m_byCtrlMode == 1 ? "A" : m_byCtrlMode == 3 ? "W" : "rpm");
            dc.DrawText(ftUnit, new Point(PLOT_LEFT - ftUnit.Width / 2, PLOT_TOP - ftUnit.Height - 4));
            dc.DrawText(CreateText("%"), new Point(PLOT_RIGHT + 4, PLOT_BOTTOM - 6));

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext ctx = geometry.Open())
            {
                for (int i = 0; i < m_iPointCount; i++)
                {
                    Point pt = new Point(DutyToX(m_fTableCurveDuty[i]), ValueToY(m_fTableCurvesRPM[i]));
                    if (i == 0)
                        ctx.BeginFigure(pt, false, false);
                    else
                        ctx.LineTo(pt, true, true);
                }
            }
            geometry.Freeze();
            // Values above fYAxisMax are cut at the top of the plot
            dc.PushClip(new RectangleGeometry(new Rect(PLOT_LEFT, PLOT_TOP - 2, PLOT_RIGHT - PLOT_LEFT, PLOT_BOTTOM - PLOT_TOP + 4)));
            dc.DrawGeometry(null, penCurve, geometry);
            dc.Pop();
        }

        private FormattedText CreateText(string strText)
        {
            return new FormattedText(strText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                     new Typeface("Arial"), 10, Brushes.Gray,
                                     VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }
        #endregion
    }
}
