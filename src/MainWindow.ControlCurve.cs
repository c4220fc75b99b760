/*
 * Builds the control-curve chart for the motor configuration and keeps a copy of its points.
 * HandleCtrlModeCurveShow puts a new NormalDrawingElement8215ClsLp into gridCLCurve in place of
 * whatever was there. It then reads curve settings from m_sMotorParamCfg and six text blocks, and
 * fills the element's paired arrays m_fTableCurveDuty (x, duty percent) and m_fTableCurvesRPM (y)
 * with the breakpoints of a piecewise curve. Which breakpoints are written, how many there are,
 * and what the y values hold depend on byControlMode (matched against Voltage_LOOP, Current_LOOP,
 * Power_LOOP, or anything else) and on the curve-enable, X98-edge and off-distance flags. A
 * nonzero reverse flag mirrors every duty to 100 minus itself. Each branch also sets fixed stop
 * fields and a y-axis maximum on the element, and the arrays are finally copied into
 * m_fTableCurveXList and m_fTableCurveYList.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Media.Media3D;
using System.Windows.Automation;
using NPOI.SS.Formula.Functions;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilds the whole chart from the current configuration and text-block values on every
        /// call. Because a fresh element is created each time, no breakpoint from a previous mode
        /// or flag combination can survive in the arrays it fills. Returns 0 on every path that
        /// runs to the end; a text block that does not parse throws instead of returning.
        /// </summary>
        private int HandleCtrlModeCurveShow()
        {
            //Canvas forming
            NormalDrawingElement8215ClsLp drawingElement_new = new NormalDrawingElement8215ClsLp();
            // Clearing before adding leaves the grid holding exactly the one new element. Without
            // the Clear, each refresh would add another chart beside the old ones in the same
            // grid.
            gridCLCurve.Children.Clear();
            gridCLCurve.Children.Add(drawingElement_new);

            //Vlow
            ushort Vlow = 1440;
            //Vrange
            ushort VRange = 360;

            byte stopSminDutyHyster = 1;
            float stopVLowVRangeMax = 12;
            byte stopVMaxVoltHyster = 1;

            // These stop values are constants in this method, not read from the configuration: 360
            // + 1440 = 1800. Every mode branch hands Vlow, VRange, this sum and the hysteresis
            // byte to the element unchanged.
            ushort Vlow_Vrange = (ushort)(VRange + Vlow);

            // With the constants above this gives (byte)(12 + 1) = 13, and the next line gives
            // 1800 * 1.25 = 2250.
            byte stopVLowVRangeMaxByte = (byte)(stopVLowVRangeMax + stopSminDutyHyster);
            float stopVLowVRangeMax12Percent = (float)(Vlow_Vrange * 1.25);


            //12.11 get pwoffdis
            int pointCount = 0;
            // controlMode is compared with Voltage_LOOP, Current_LOOP and Power_LOOP, in that
            // order. Any other value, including an unexpected one, falls through to the final
            // branch, which plots speeds.
            byte controlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;  //control mode
            // The voltage branch tests this flag against 0, while the other three branches test it
            // against 1. So a value such as 2 acts like 1 in the voltage branch but like 0
            // elsewhere.
            byte pwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;      //pwoffdis
            // ctlCurveEnable and byPwmX98En are compared only with 1, so any other value counts as
            // disabled. pwmRevEn is compared with 0, so every nonzero value reverses the duty
            // axis.
            byte ctlCurveEnable = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;      //normal en
            byte pwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;  //Duty Rev

            // The breakpoints below take their duty values and voltage-branch ratios from the text
            // blocks parsed further down, not from these configuration bytes or the byY_* bytes.
            byte MIN_DUTY = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
            byte Max_DUTY = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
            // The speed pair feeds the final branch and the f8215_i4y values. The power pair feeds
            // the Power_LOOP branch. The current pair feeds the Current_LOOP branch and the
            // f8215_sminfg values.
            uint dwMinSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed;
            uint dwMaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed;
            float fMinPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
            float fMaxPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
            float fMinCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            float fMaxCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            // byYMaxSel scales three derived values: f8215_ysel, f8215_sminfg_byte_df and
            // f8215_i4y_byte_df. It is also passed to SetYMaxSel when the curve is enabled in the
            // non-voltage branches.
            byte byYMaxSel = m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel;
            // The X98 flag decides whether each curve gets a separate breakpoint at duty 98 before
            // the one at 100. That gives a distinct segment between 98 and 100 instead of a single
            // run up to the end.
            byte byPwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En; //X98-X100边沿控制使能
            byte byy_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;
            byte byy_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            byte byy_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            byte byy_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;

            // float.Parse uses the current culture and throws FormatException on empty or
            // non-numeric text, and nothing here catches it. In that case the grid has already
            // been cleared and holds the new element with its arrays still unfilled.
            float MinDutyPoint = float.Parse(textBlock_XON0.Text);
            // MinDutyPoint and MaxDutyPoint are the two inner duty breakpoints in every
            // non-voltage layout. The curve steps at MinDutyPoint and begins its ramp at
            // MaxDutyPoint.
            float MaxDutyPoint = float.Parse(textBlock_XON.Text);
            // The four ratios are read in every mode but used only by the voltage branch. They are
            // the y values of the breakpoints at MaxDutyPoint, 25, 50 and 75 percent duty.
            float Max8215SpeedRatio = float.Parse(textBlock_YON.Text);
            float StepA_8215SpeedRatio = float.Parse(textBlock_Y25.Text);
            float StepB_8215SpeedRatio = float.Parse(textBlock_Y50.Text);
            float StepC_8215SpeedRatio = float.Parse(textBlock_Y75.Text);

            // Example: byYMaxSel = 4 gives 7.142857..., which the format-and-parse round trip
            // below turns into 7.143, so f8215_ysel ends as 92.857. byYMaxSel = 0 leaves it at
            // exactly 100.
            float f8215_ysel = (float)(byYMaxSel * 1.7857142857142858);
            // Formatting with F3 and parsing back rounds to three decimals rather than truncating.
            // Both steps use the current culture, so the decimal separator written is the one read
            // back.
            string formattedValue = string.Format("{0:F3}", f8215_ysel);
            f8215_ysel = float.Parse(formattedValue);
            // The result is the y value of the voltage branch's final points at duty 98 and 100.
            // Each step of byYMaxSel lowers that end of the curve by about 1.786.
            f8215_ysel = 100 - f8215_ysel;

            // 100 is the base from which f8215_sminfg_byte_df is subtracted to place the duty-98
            // and duty-100 points of the curve-enabled X98 layouts in the Current_LOOP branch.
            float f8215_ctlmax_byte = 100;   //ctlmax control max
            // Worked example for this chain: fMaxCurrent = 10 and byYMaxSel = 4 give 0.25 here,
            // 1.0 on the next line, then 1.0 and 11.0, and finally 11.0 - 1.0 = 10.0.
            float f8215_sminfg_byte = (float)(fMaxCurrent * 0.025);  //sminfg df
            float f8215_sminfg_byte_df = (float)(byYMaxSel * f8215_sminfg_byte);  //sminfg df
            float f8215_sminfg1_byte_df = (float)(fMaxCurrent * 0.100);  //sminfg df
            float f8215_sminfg2_byte_df = (float)(fMaxCurrent + f8215_sminfg1_byte_df);  //sminfg df
            // The reassignment replaces the intermediate product with fMaxCurrent * (1.1 - 0.025 *
            // byYMaxSel). Using the example above, the Current_LOOP X98 points are then plotted at
            // 100 - 10 = 90.
            f8215_sminfg_byte_df = (float)(f8215_sminfg2_byte_df - f8215_sminfg_byte_df);

            // The same pattern as the current chain, done in ushort. dwMaxSpeed = 3200 and
            // byYMaxSel = 4 give 50, then 200, then 200 and 3400, and finally 3400 - 200 = 3200.
            // Each cast truncates the fraction toward zero.
            ushort f8215_i4y_byte = (ushort)(dwMaxSpeed * 0.015625);
            ushort f8215_i4y_byte_df = (ushort)(byYMaxSel * f8215_i4y_byte);  //i4y df
            ushort f8215_i4y1_byte_df = (ushort)(dwMaxSpeed * 0.0625);  //i4y df
            ushort f8215_i4y2_byte_df = (ushort)(dwMaxSpeed + f8215_i4y1_byte_df);  //i4y df
            // The subtraction is done in int and then cast. If byYMaxSel * f8215_i4y_byte exceeds
            // f8215_i4y2_byte_df (roughly byYMaxSel above 68), the negative difference wraps to a
            // large ushort. The earlier casts also only keep usable values while each product
            // stays within 0..65535.
            f8215_i4y_byte_df = (ushort)(f8215_i4y2_byte_df - f8215_i4y_byte_df);

            // The element gets the flags, and the off-distance and mode pair, before any
            // breakpoint is written. The writes below use indices up to 7, so both arrays must
            // hold at least eight entries by then, whether sized at construction or by these
            // calls.
            drawingElement_new.SetCtrlCurveParam(ctlCurveEnable, byPwmX98En, pwmRevEn);
            drawingElement_new.InitPointCount(pwmOffDis, controlMode);

            // The voltage branch is the only one that builds its points with a running index. An
            // optional duty-25 point and an optional duty-98 point shift every later index, so the
            // point count is derived from the index at the end rather than fixed per layout.
            if (Voltage_LOOP == controlMode)  //Vo mode
            {
                int iArrayCnt = 0;

                //Curnt5	
                if (0 == pwmOffDis)
                {
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = 0;
                    // Reversal pattern used for every point in this method: a duty d is stored as
                    // d when pwmRevEn is 0 and as 100 - d otherwise. Changing a breakpoint's duty
                    // therefore means editing both arms. For example, MaxDutyPoint 20 is stored as
                    // 80 when reversed.
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = MaxDutyPoint;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - MaxDutyPoint;
                }
                else
                {
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = Max8215SpeedRatio;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 0;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100;
                }

                //Curnt6
                iArrayCnt++;
                // With the curve enabled, the voltage layout continues with (MaxDutyPoint, Max
                // ratio). It then adds optionally (25, StepA), then (50, StepB) and (75, StepC),
                // and ends at f8215_ysel, with an extra duty-98 point when X98 is set.
                if (1 == ctlCurveEnable)
                {
                    //Curnt7
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = Max8215SpeedRatio;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = MaxDutyPoint;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - MaxDutyPoint;

                    //Curnt8
                    iArrayCnt++;
                    // The duty-25 point is written only when MaxDutyPoint is at most 25. With
                    // MaxDutyPoint = 20 the sequence is 20, 25, 50, 75. With MaxDutyPoint = 30 it
                    // goes 30, 50, 75, leaving out 25.
                    if (MaxDutyPoint <= 25)
                    {
                        drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = StepA_8215SpeedRatio;
                        if (0 == pwmRevEn)
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 25;
                        else
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 25;
                        // The index advances only inside this block, so the 50 point lands at
                        // index 2 without the duty-25 point and at index 3 with it.
                        iArrayCnt++;
                    }


                    // The 50 and 75 points are always written when the curve is enabled, whatever
                    // MaxDutyPoint is. A MaxDutyPoint above 50 therefore puts these at lower
                    // duties than the point before them.
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = StepB_8215SpeedRatio;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 50;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 50;

                    //Curnt9
                    iArrayCnt++;
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = StepC_8215SpeedRatio;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 75;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 75;

                    //Curnt10
                    iArrayCnt++;
                    // With X98 set, two points share y f8215_ysel, at duty 98 and at duty 100,
                    // giving a flat final segment. Without it, the curve runs from the 75 point
                    // straight to (100, f8215_ysel).
                    if (1 == byPwmX98En)
                    {
                        pointCount = 6;
                        drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = f8215_ysel;
                        if (0 == pwmRevEn)
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 98;
                        else
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 98;

                        //Curnt11
                        iArrayCnt++;
                        // The reversed form 100 - 100 = 0 puts this end point at duty 0, matching
                        // how every other duty is mirrored.
                        drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = f8215_ysel;
                        if (0 == pwmRevEn)
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100;
                        else
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 100;

                    }
                    else
                    {
                        pointCount = 5;
                        drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = f8215_ysel;
                        if (0 == pwmRevEn)
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100;
                        else
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 100;
                    }
                    // The count is the last written index plus one, so it includes whichever
                    // optional points were added. MaxDutyPoint 20 with X98 writes indices 0..6,
                    // giving 7. MaxDutyPoint 40 without X98 writes 0..4, giving 5.
                    pointCount = iArrayCnt + 1;  //point count adding
                }
                else
                {
                    // With the curve disabled, only the start point, (MaxDutyPoint,
                    // Max8215SpeedRatio), the optional duty-98 point and the duty-100 point are
                    // written. The 25/50/75 ratios are not plotted at all.
                    pointCount = 5;
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = Max8215SpeedRatio;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = MaxDutyPoint;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - MaxDutyPoint;

                    if (1 == byPwmX98En)
                    {
                        iArrayCnt++;
                        // This duty-98 point and the following duty-100 point both use f8215_ysel.
                        // The segment from MaxDutyPoint climbs or falls to that level by duty 98
                        // and then stays flat.
                        drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = f8215_ysel;
                        if (0 == pwmRevEn)
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 98;
                        else
                            drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 98;
                    }
                    iArrayCnt++;
                    drawingElement_new.m_fTableCurvesRPM[iArrayCnt] = f8215_ysel;
                    if (0 == pwmRevEn)
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100;
                    else
                        drawingElement_new.m_fTableCurveDuty[iArrayCnt] = 100 - 100;

                    // After the disabled-curve path this gives 3 points without X98 (indices 0..2)
                    // and 4 with it (0..3).
                    pointCount = iArrayCnt + 1;  //point count adding
                }
                // The stop fields are the same constants in every mode: 1440, 360, 1800 and 1.
                drawingElement_new.wStopVLow = Vlow;
                drawingElement_new.wStopVRange = VRange;
                drawingElement_new.wStopVLowVRange = Vlow_Vrange;
                drawingElement_new.fStopSminDutyHyster = stopSminDutyHyster;
                // The voltage chart's y axis is fixed at 110 rather than derived from the ratios.
                // A ratio or f8215_ysel above 110 would lie outside the axis.
                drawingElement_new.fYAxisMax = 110;
                // The count is passed only after every write, because the optional points decide
                // it.
                drawingElement_new.SetPointCount(pointCount);
            }
            else if (Current_LOOP == controlMode)  //BEMF mode
            {
                if (1 == ctlCurveEnable)
                {
                    if (1 == byPwmX98En)
                    {
                        // With off distance 1 the shape is: flat at fMaxCurrent from duty 0 to
                        // MinDutyPoint, a drop to fMinCurrent, flat to MaxDutyPoint, a ramp back
                        // to fMaxCurrent at 98, then a step at 98 to the derived level held to
                        // 100. Seven points in all.
                        if (1 == pwmOffDis)
                        {
                            pointCount = 7; //11.28 adding
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = f8215_ctlmax_byte - f8215_sminfg_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            //point6
                            drawingElement_new.m_fTableCurvesRPM[6] = f8215_ctlmax_byte - f8215_sminfg_byte_df;
                            // Here the reversed duty is written as a plain 0, which equals 100 -
                            // 100 and so follows the same mirroring as every other point.
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                        else
                        {
                            // The off-distance value other than 1 adds one point. At MinDutyPoint
                            // the curve drops to 0 instead of to fMinCurrent, stays at 0 until
                            // MaxDutyPoint, and steps up to fMinCurrent there before ramping. That
                            // gives eight points instead of seven.
                            pointCount = 8; //11.28 adding
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            //point6
                            drawingElement_new.m_fTableCurvesRPM[6] = f8215_ctlmax_byte - f8215_sminfg_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 100 - 98;

                            //point7
                            drawingElement_new.m_fTableCurvesRPM[7] = f8215_ctlmax_byte - f8215_sminfg_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[7] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[7] = 0;
                        }
                        // The count is passed for both X98 layouts here. The 7 or 8 written above
                        // matches exactly the indices filled, 0..6 or 0..7.
                        drawingElement_new.SetPointCount(pointCount);
                    }
                    else
                    {
                        // Without X98 the curve has no separate duty-98 point. It ramps from
                        // (MaxDutyPoint, fMinCurrent) straight to (100, fMaxCurrent), giving 5
                        // points with off distance 1 and 6 with the zero segment.
                        if (1 == pwmOffDis)
                        {
                            pointCount = 5; //11.28 adding
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxCurrent;
                            // The last point of this layout sits at duty 100, or 0 when reversed,
                            // at fMaxCurrent, the same y as the starting flat segment.
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            // Same as the five-point layout, with the extra zero-y segment between
                            // MinDutyPoint and MaxDutyPoint inserted as two points at y 0.
                            pointCount = 6; //11.28 adding
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;

                        }
                    }
                    // Only the curve-enabled path passes byYMaxSel to the element. The value is
                    // also already folded into f8215_sminfg_byte_df for the X98 layouts above.
                    drawingElement_new.SetYMaxSel(byYMaxSel);
                }
                else
                {
                    // With the curve disabled, the layouts match the enabled ones except at the
                    // X98 end. Both the duty-98 and duty-100 points stay at fMaxCurrent, so no
                    // derived level or vertical step appears there. Without X98 the point sets are
                    // identical to the enabled ones.
                    if (1 == byPwmX98En)
                    {
                        if (1 == pwmOffDis)
                        {
                            pointCount = 6;
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                        else
                        {
                            // Seven points: the zero-y segment between the two inner duties plus
                            // the duty-98 point, ending at (100, fMaxCurrent).
                            pointCount = 7;
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            //point6
                            drawingElement_new.m_fTableCurvesRPM[6] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                    }
                    else
                    {
                        if (1 == pwmOffDis)
                        {
                            // Five points, identical to the curve-enabled layout with the same
                            // flags. The two paths differ only in whether SetYMaxSel is called.
                            pointCount = 5;
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            // Six points: the zero segment between MinDutyPoint and MaxDutyPoint,
                            // then a step up to fMinCurrent and a ramp to fMaxCurrent at duty 100.
                            pointCount = 6;
                            //point0
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            //point1
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            //point2
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            //point3
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            //point4
                            drawingElement_new.m_fTableCurvesRPM[4] = fMinCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            //point5
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxCurrent;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                    }
                }
                drawingElement_new.wStopVLow = Vlow;
                drawingElement_new.wStopVRange = VRange;
                drawingElement_new.wStopVLowVRange = Vlow_Vrange;
                drawingElement_new.fStopSminDutyHyster = stopSminDutyHyster;
                // The margin is truncated to a whole number by the ushort cast. fMaxCurrent 12.5
                // gives 2.5, then 2, and an axis maximum of 14.5. Any fMaxCurrent below 5 gives a
                // margin of 0, so the axis ends exactly at fMaxCurrent.
                ushort wYAxisMargin = (ushort)(fMaxCurrent * 0.2);
                drawingElement_new.fYAxisMax = fMaxCurrent + wYAxisMargin;
            }
            else if (Power_LOOP == controlMode)  //Pc mode
            {
                if (1 == ctlCurveEnable)
                {
                    if (1 == byPwmX98En)
                    {
                        if (1 == pwmOffDis)
                        {
                            pointCount = 7; //11.28 adding
                            // Example with MinDutyPoint 10, MaxDutyPoint 20, fMaxPower 50 and
                            // fMinPower 5. This layout gives (0,50), (10,50), (10,5), (20,5),
                            // (98,50), (98,50), (100,50).
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;

                            // This point has the same duty and y as the one before it. The
                            // curve-enabled X98 shape therefore matches the curve-disabled one,
                            // with one coincident point at duty 98.
                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            drawingElement_new.m_fTableCurvesRPM[6] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                        else
                        {
                            // Eight points: the zero-y segment from MinDutyPoint to MaxDutyPoint,
                            // a step up to fMinPower, a ramp to fMaxPower at 98, and two more
                            // points at that level.
                            pointCount = 8; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            // A y of 0 at MinDutyPoint and MaxDutyPoint marks the layout used when
                            // the off-distance flag is anything other than 1.
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            drawingElement_new.m_fTableCurvesRPM[6] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 100 - 98;

                            drawingElement_new.m_fTableCurvesRPM[7] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[7] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[7] = 0;
                        }

                        // The count is passed here for the X98 layouts, with 7 or 8 points
                        // matching the indices written, 0..6 or 0..7.
                        drawingElement_new.SetPointCount(pointCount);
                    }
                    else
                    {
                        // Without X98, the power curve ramps from (MaxDutyPoint, fMinPower)
                        // straight to (100, fMaxPower). That gives five points with off distance
                        // 1, or six with the zero segment.
                        if (1 == pwmOffDis)
                        {
                            pointCount = 5; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            pointCount = 6; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                    }
                    // As in the Current_LOOP branch, SetYMaxSel is called only on the
                    // curve-enabled path.
                    drawingElement_new.SetYMaxSel(byYMaxSel);
                }
                else
                {
                    // With the curve disabled, the power layouts give the same shapes as the
                    // enabled ones. The only difference in the X98 layouts is one fewer point at
                    // duty 98.
                    if (1 == byPwmX98En)
                    {
                        if (1 == pwmOffDis)
                        {
                            // Six points: flat at fMaxPower to MinDutyPoint, a drop to fMinPower,
                            // flat to MaxDutyPoint, a ramp to fMaxPower at 98, then flat to 100.
                            pointCount = 6;
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;

                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                        else
                        {
                            // Seven points: the six-point shape with the zero-y segment inserted
                            // between the two inner duties.
                            pointCount = 7;
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;

                            drawingElement_new.m_fTableCurvesRPM[6] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                    }
                    else
                    {
                        if (1 == pwmOffDis)
                        {
                            // Five points, ending with a ramp from (MaxDutyPoint, fMinPower) to
                            // (100, fMaxPower).
                            pointCount = 5;
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            // Six points, with 0 as the y of both inner-duty points before the
                            // step up to fMinPower.
                            pointCount = 6;
                            drawingElement_new.m_fTableCurvesRPM[0] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;

                            drawingElement_new.m_fTableCurvesRPM[1] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[4] = fMinPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;

                            drawingElement_new.m_fTableCurvesRPM[5] = fMaxPower;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                    }
                }
                drawingElement_new.wStopVLow = Vlow;
                drawingElement_new.wStopVRange = VRange;
                drawingElement_new.wStopVLowVRange = Vlow_Vrange;
                drawingElement_new.fStopSminDutyHyster = stopSminDutyHyster;
                // A constant margin of 1 is added regardless of scale, so fMaxPower 50 gives an
                // axis maximum of 51.
                float fYAxisMargin = 1;
                drawingElement_new.fYAxisMax = fMaxPower + fYAxisMargin;
            }
            else  //Pm mode
            {
                if (1 == ctlCurveEnable)
                {
                    if (1 == byPwmX98En)
                    {
                        if (1 == pwmOffDis)
                        {
                            pointCount = 7; //11.28 adding
                            // Example with MinDutyPoint 10, MaxDutyPoint 20, dwMaxSpeed 3200,
                            // dwMinSpeed 400 and byYMaxSel 4. This layout gives (0,3200),
                            // (10,3200), (10,400), (20,400), (98,3200), (98,3200), (100,3200).
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;
                            // The level after the duty-98 step is f8215_i4y_byte_df. With
                            // dwMaxSpeed 3200 it equals 3200 at byYMaxSel 4 and 3400 at byYMaxSel
                            // 0. So the step is upward for small byYMaxSel, flat at 4, and
                            // downward above that.
                            drawingElement_new.m_fTableCurvesRPM[5] = f8215_i4y_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;
                            drawingElement_new.m_fTableCurvesRPM[6] = f8215_i4y_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                        else
                        {
                            // Eight points: the zero-speed segment between MinDutyPoint and
                            // MaxDutyPoint, a step to dwMinSpeed, a ramp to dwMaxSpeed at 98, and
                            // then the step to the derived level held to 100.
                            pointCount = 8; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            // Zero speed at both inner duties is what marks the layout used when
                            // the off-distance flag is anything other than 1.
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[5] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;
                            // These last two points share the derived level, so the segment from
                            // duty 98 to 100 is flat at f8215_i4y_byte_df.
                            drawingElement_new.m_fTableCurvesRPM[6] = f8215_i4y_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 100 - 98;
                            drawingElement_new.m_fTableCurvesRPM[7] = f8215_i4y_byte_df;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[7] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[7] = 0;
                        }
                        // The count is passed for the X98 layouts, at 7 or 8 points matching
                        // indices 0..6 or 0..7.
                        drawingElement_new.SetPointCount(pointCount);
                    }
                    else
                    {
                        // Without X98, the speed curve ramps from (MaxDutyPoint, dwMinSpeed)
                        // directly to (100, dwMaxSpeed) in five points, or six with the zero
                        // segment.
                        if (1 == pwmOffDis)
                        {
                            pointCount = 5; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            pointCount = 6; //11.28 adding
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[5] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                    }
                    // SetYMaxSel is called only when the speed curve is enabled, as in the other
                    // non-voltage branches.
                    drawingElement_new.SetYMaxSel(byYMaxSel);
                }
                else
                {
                    // With the curve disabled, the X98 end stays at dwMaxSpeed for both the
                    // duty-98 and duty-100 points, so f8215_i4y_byte_df is not plotted at all.
                    if (1 == byPwmX98En)
                    {
                        if (1 == pwmOffDis)
                        {
                            // Six points, ending flat at dwMaxSpeed from 98 to 100.
                            pointCount = 6;
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - 98;
                            drawingElement_new.m_fTableCurvesRPM[5] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                        else
                        {
                            // Seven points: the zero-speed segment, a step to dwMinSpeed at
                            // MaxDutyPoint, a ramp to dwMaxSpeed at 98, and a flat end.
                            pointCount = 7;
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[5] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 98;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 100 - 98;
                            drawingElement_new.m_fTableCurvesRPM[6] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[6] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[6] = 0;
                        }
                    }
                    else
                    {
                        if (1 == pwmOffDis)
                        {
                            // Five points, identical to the curve-enabled speed layout with the
                            // same flags.
                            pointCount = 5;
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 0;
                        }
                        else
                        {
                            // Six points with the zero-speed segment, ending at (100, dwMaxSpeed),
                            // or duty 0 when reversed.
                            pointCount = 6;
                            drawingElement_new.m_fTableCurvesRPM[0] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[0] = 0;
                            else
                                drawingElement_new.m_fTableCurveDuty[0] = 100;
                            drawingElement_new.m_fTableCurvesRPM[1] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[1] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[1] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[2] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[2] = MinDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[2] = 100 - MinDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[3] = 0;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[3] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[3] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[4] = dwMinSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[4] = MaxDutyPoint;
                            else
                                drawingElement_new.m_fTableCurveDuty[4] = 100 - MaxDutyPoint;
                            drawingElement_new.m_fTableCurvesRPM[5] = dwMaxSpeed;
                            if (0 == pwmRevEn)
                                drawingElement_new.m_fTableCurveDuty[5] = 100;
                            else
                                drawingElement_new.m_fTableCurveDuty[5] = 0;
                        }
                    }
                }
                drawingElement_new.wStopVLow = Vlow;
                drawingElement_new.wStopVRange = VRange;
                drawingElement_new.wStopVLowVRange = Vlow_Vrange;
                drawingElement_new.fStopSminDutyHyster = stopSminDutyHyster;
                // An eighth of the maximum speed is added, truncated by the cast. 3200 gives 400
                // and an axis maximum of 3600. 100 gives 12.5, then 12, and an axis maximum of
                // 112.
                uint dwYAxisMargin = (uint)(dwMaxSpeed * 0.125);
                drawingElement_new.fYAxisMax = dwMaxSpeed + dwYAxisMargin;
            }

            // Both lists are emptied first so they mirror only this element. X takes the duty
            // values and Y the y values at the same index, keeping each pair together.
            m_fTableCurveXList.Clear();
            m_fTableCurveYList.Clear();
            // The loop runs over the duty array's full length, not pointCount. Slots past the last
            // breakpoint written here are copied as well, with whatever values the new element
            // holds there. The y array must be at least as long as the duty array.
            for (int iArrayCnt = 0; iArrayCnt < drawingElement_new.m_fTableCurveDuty.Length; iArrayCnt++)
            {
                m_fTableCurveXList.Add(drawingElement_new.m_fTableCurveDuty[iArrayCnt]);
                m_fTableCurveYList.Add(drawingElement_new.m_fTableCurvesRPM[iArrayCnt]);
            }

            // The return value is 0 on every path that completes, so callers cannot tell the modes
            // or layouts apart from it.
            return 0;

        }
    }
}
