/*
 * Handles the main window's curve and parameter inputs. Mouse movement over the curve grid becomes
 * a horizontal percentage and a value looked up in the stored curve table, and both are shown in
 * two labels. Radio buttons and the min/max text boxes write into m_sMotorParamCfg and then redraw
 * through HandleCtrlModeCurveShow. The text boxes are first checked against limits derived from
 * bases that CacluCurrenAndSpeedBase recomputes, and a rejected entry is replaced by the stored
 * config value or a resource default, depending on m_byIsLoadDefault. ReadRegister pauses the
 * background read thread, reads two register blocks through DllDebuggerAPI into m_byREfuseArr and
 * sPreReg while updating a status bar, and resumes the thread before each of its returns.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Media.Effects;
using IxbeZo;
using NPOI.HSSF.UserModel;
using System.Windows.Threading;


namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        
        /// <summary>
        /// Turns the pointer position over gridCLCurve into a duty reading and a curve reading for
        /// labelPWM and labelRPM, choosing units from the configured control mode. Any mode other
        /// than voltage, current or power loop falls into the final branch and is shown as RPM.
        /// </summary>
        private void gridCLCurve_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            UInt16 wControlMode = 0;
            // Snapshot of the configuration taken on every move, so a mode or limit change made
            // elsewhere shows up on the next mouse event without any extra wiring.
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            byte byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            UInt32 dwSpeedMax = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed;
            float fCurrentMax = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            float fPowerMax = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;
           

            if (byControlMode == Voltage_LOOP)
            {                                 // PWM mode
                wControlMode = 5;
            }
            else
            {
                if (byPwmOffDis == 1)
                {
                    wControlMode = 5;
                }
                else
                {
                    wControlMode = 6;
                }
            }

            NormalDrawingElement8215ClsLp _drawElement = new NormalDrawingElement8215ClsLp();
            // Coordinates are relative to gridCLCurve. The plot area spans roughly x 50..435 and y
            // 35..193 pixels; outside the horizontal span both readings are forced to zero.
            Point point = e.GetPosition(gridCLCurve);
            double x = point.X;
            double y = point.Y;

            UInt16 wDuty = 0;
            UInt32 dwRpm = 0;
            String szDutyText = "";
            String szDwRpmText = "";

            if (byControlMode == Voltage_LOOP)
            {
                if ((x >= 50) && (x <= 435))
                {
                    // Voltage loop uses a 55-pixel origin and a 378-pixel width, so x = 50 gives a
                    // small negative value that is clamped to 0. For example, x = 244 gives (244 -
                    // 55) / 378 * 100 = 50, and x = 435 gives about 100.5, which the cast
                    // truncates to 100.
                    x = (x - 55) / 378 * 100;
                    if (x < 0)
                    {
                        x = 0;
                    }
                    wDuty = (UInt16)x;
                    // Vertical position is clamped to the 158-pixel plot height before it is
                    // inverted, so the top edge reads 100 and the bottom reads 0. For example, y =
                    // 114 gives (1 - 79 / 158) * 100 = 50.
                    if (y < 35)
                    {
                        y = 35;
                    }
                    if (y > 193)
                    {
                        y = 193;
                    }
                    y = (1 - (y - 35) / 158) * 100;
                    // ConvertToCurveY looks the value up only from the duty, so the label shows
                    // the curve's output at this column. It also returns 0 when the duty lies past
                    // the table's last X.
                    y = Math.Round(ConvertToCurveY(wDuty, y), 0);
                    dwRpm = (UInt32)y;
                }
                else
                {
                    wDuty = 0;
                    dwRpm = 0;
                }

                // A speed-control mode of 3 labels the horizontal reading as a clock value instead
                // of a PWM percentage. The same choice is repeated in every mode branch.
                if (bySpdCtrlMd == 3)
                {
                    szDutyText = "CLOCK: " + wDuty.ToString();
                }
                else
                {
                    szDutyText = "PWM: " + wDuty.ToString() + " %";
                }
                szDwRpmText = "OutDuty: " + dwRpm.ToString() + " %";
            }
            else if (byControlMode == Current_LOOP)
            {                                      // CL mode
                if ((x >= 50) && (x <= 435))
                {
                    // Non-voltage modes use a 50-pixel origin and a 383-pixel width, so x = 50
                    // maps to 0 and x = 433 maps to 100. For example, x = 241.5 gives 50.
                    x = (x - 50) / 383 * 100;
                    wDuty = (UInt16)x;
                    if (y < 35)
                    {
                        y = 35;
                    }
                    if (y > 193)
                    {
                        y = 193;
                    }
                    // The vertical fraction is scaled by the configured maximum current, then
                    // replaced by the table value at this duty. The result is rounded to three
                    // decimals for display.
                    y = (1 - (y - 35) / 158) * fCurrentMax;
                    y = Math.Round(ConvertToCurveY(wDuty, y), 3);
                    szDwRpmText = "CUR: " + y.ToString("0.000");
                }
                else
                {
                    wDuty = 0;
                    dwRpm = 0;
                    // This branch is already inside the current-loop case, so the label is always
                    // set here to "CUR: 0" when the pointer leaves the plot span.
                    if (byControlMode ==Current_LOOP)
                    {
                        szDwRpmText = "CUR: " + dwRpm.ToString();
                    }
                }

                if (bySpdCtrlMd == 3)
                {
                    szDutyText = "CLOCK: " + wDuty.ToString();
                }
                else
                {
                    szDutyText = "PWM: " + wDuty.ToString() + " %";
                }
            }
            else if (byControlMode == Power_LOOP)
            {                                      // CLOSE power
                if ((x >= 50) && (x <= 435))
                {
                    x = (x - 50) / 383 * 100;
                    wDuty = (UInt16)x;
                    if (y < 35)
                    {
                        y = 35;
                    }
                    if (y > 193)
                    {
                        y = 193;
                    }
                    // Power mode scales by the configured maximum power. The power label is built
                    // after the if/else, so it shows 0.000 W when the pointer is outside the span.
                    y = (1 - (y - 35) / 158) * fPowerMax;
                    y = Math.Round(ConvertToCurveY(wDuty, y), 3);
                }
                else
                {
                    wDuty = 0;
                    y = 0;
                }

                if (bySpdCtrlMd == 3)
                {
                    szDutyText = "CLOCK: " + wDuty.ToString();
                }
                else
                {
                    szDutyText = "PWM: " + wDuty.ToString() + " %";
                }
                szDwRpmText = "POWER: " + y.ToString("0.000") + " W";

            }
            else
            {                                      // CLOSE mode
                if ((x >= 50) && (x <= 435))
                {
                    x = (x - 50) / 383 * 100;
                    wDuty = (UInt16)x;
                    if (y < 35)
                    {
                        y = 35;
                    }
                    if (y > 193)
                    {
                        y = 193;
                    }
                    // Speed mode scales by dwMaxSpeed, and the table result is rounded to a whole
                    // RPM before the cast to UInt32.
                    y = (1 - (y - 35) / 158) * dwSpeedMax;
                    dwRpm = (UInt32)Math.Round(ConvertToCurveY(wDuty, y), 0);
                }
                else
                {
                    wDuty = 0;
                    dwRpm = 0;
                }
                if (bySpdCtrlMd == 3)
                {
                    szDutyText = "CLOCK: " + wDuty.ToString();
                }
                else
                {
                    szDutyText = "PWM: " + wDuty.ToString() + " %";
                }
                szDwRpmText = "RPM: " + dwRpm.ToString();
            }


            labelPWM.Content = szDutyText;
            labelRPM.Content = szDwRpmText;
        }

       
        /// <summary>
        /// Finds the curve's Y at a given X by walking adjacent pairs of m_fTableCurveXList /
        /// m_fTableCurveYList, which must be in ascending X order. An exact hit on either end of a
        /// pair returns the stored Y. Otherwise the first pair whose right end is at or beyond X is
        /// linearly interpolated. With fewer than two points, or X beyond the last point, the loop
        /// finds nothing and 0 is returned. The second parameter is not read.
        /// </summary>
        private double ConvertToCurveY(double wMouseX, double dbMouseY)
        {
            double dbCurveY = 0;
            int i;
            // The lists are copied into arrays once per call. The Y list must have at least as
            // many entries as the X list, or the indexing below runs past its end.
            float[] fCurveConvertTableXYArrayX = new float[m_fTableCurveXList.Count];
            float[] fCurveConvertTableXYArrayY = new float[m_fTableCurveYList.Count];
            m_fTableCurveXList.CopyTo(fCurveConvertTableXYArrayX, 0);
            m_fTableCurveYList.CopyTo(fCurveConvertTableXYArrayY, 0);

            for (i = 0; i < fCurveConvertTableXYArrayX.Length - 1; i++)
            {
                // Comparison is done in float precision, because the table holds floats. An
                // integer duty such as 50 then matches a stored 50.0 exactly.
                if ((float)wMouseX == fCurveConvertTableXYArrayX[i])
                {
                    dbCurveY = fCurveConvertTableXYArrayY[i];
                    break;
                }
                if ((float)wMouseX == fCurveConvertTableXYArrayX[i + 1])
                {
                    dbCurveY = fCurveConvertTableXYArrayY[i + 1];
                    break;
                }
                // When X lies past this pair, the scan moves on. An X below the first table point
                // falls into the else branch on the first pair, which extends that first segment's
                // line.
                if ((float)wMouseX > fCurveConvertTableXYArrayX[i + 1])
                {
                    continue;
                }
                else
                {
                    // Example: table X {0, 50, 100} and Y {20, 60, 100} with X = 75 skips pair 0
                    // (75 > 50), then interpolates (50,60)-(100,100) to get 80.
                    Point point1 = new Point(fCurveConvertTableXYArrayX[i], fCurveConvertTableXYArrayY[i]);
                    Point point2 = new Point(fCurveConvertTableXYArrayX[i + 1], fCurveConvertTableXYArrayY[i + 1]);
                    dbCurveY = PointYAtOneLine(point1, point2, wMouseX);
                    break;
                }
            }
            return dbCurveY;
        }

        /// <summary>
        /// Evaluates at x the straight line through two points, using slope-intercept form. For
        /// example, (50,60) and (100,100) give slope 0.8 and intercept 20, so x = 75 yields 80.
        /// Equal X coordinates would divide by zero, so point1.Y is returned instead.
        /// </summary>
        public double PointYAtOneLine(Point point1, Point point2, double x)
        {           
            double y = 0;
            double temp, temp2;
            if (point1.X != point2.X)
            {
                temp = (point2.Y - point1.Y) / (point2.X - point1.X);
                temp2 = point1.Y - temp * (point1.X);
                y = temp * x + temp2;
            }
            else
            {
                y = point1.Y;
            }
            return y;
        }

        /// <summary>
        /// Both the PwmX98 Dis and En buttons write the same byPwmX98En flag with opposite sense,
        /// so either click leaves the flag matching whichever button is checked. The curve is then
        /// redrawn from the new configuration.
        /// </summary>
        private void radioBtn_PwmX98Dis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmX98Dis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;
            }

            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmX98En_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmX98En.IsChecked == true)
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;
            }
            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// byPwmOffDis is stored as 1 when the "Off En" button is checked and 0 when "Off Dis" is
        /// checked. The mouse-move handler reads this flag.
        /// </summary>
        private void radioBtn_PwmOffDis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmOffDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;
            }
            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmOffEn_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmOffEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;
            }
            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// Inclusive range test that returns 1 when dCurrent is outside [dMin, dMax] and 0 when it
        /// is inside. For example, (0, 10, 10) returns 0.
        /// </summary>
        public int CheckValueValid(double dMin, double dMax, double dCurrent)
        {
            if ((dCurrent < dMin) || (dCurrent > dMax))
            {
                string strTip = "invalid value, please input floating number between ";
                strTip = strTip + dMin+" and "+ dMax;
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Integer overload of the same inclusive check. The UInt16 value is compared against int
        /// bounds, so a negative iMin never rejects anything.
        /// </summary>
        public int CheckValueValid(int iMin, int iMax, UInt16 wCurrent)
        {
            if ((wCurrent < iMin) || (wCurrent > iMax))
            {
                string strTip = "invalid value, please input decimal integer between ";
                strTip = strTip + iMin + " and " + iMax;
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Only the Enter key triggers validation. The curve is redrawn only when the new minimum
        /// was accepted and stored.
        /// </summary>
        private void textBox_MinSpeed_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int retv;
            if (e.Key == Key.Return)
            {
                retv = CheckSpeedMinValidationNew();
                if (retv == 0)
                {
                    HandleCtrlModeCurveShow();
                }
            }
        }

        /// <summary>
        /// Losing focus runs the same validation as Enter, so leaving the box also commits or
        /// reverts the entry.
        /// </summary>
        private void textBox_MinSpeed_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int retv = CheckSpeedMinValidationNew();
            if (retv == 0)
            {
                HandleCtrlModeCurveShow();
            }
        }

        /// <summary>
        /// Parses textBox_MinSpeed according to the control mode and stores it in the matching
        /// minimum field of m_sMotorParamCfg. It returns 0 on success and 1 on failure. On failure
        /// it rewrites the box from the stored config value or a resource default. Voltage loop
        /// performs no check and returns 0.
        /// </summary>
        private int CheckSpeedMinValidationNew()
        {
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            // The bases are cleared and then recomputed before any limit is taken from them, so
            // the limits follow the current motor settings.
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;
            CacluCurrenAndSpeedBase();
   
            int retv = 0;
            // Minimum limits are half of the computed bases. For example, a current base of 10
            // allows a minimum current from 0 to 5.
            float fCurrentMaxBase = m_fMotorCurrentBase/2;
            uint dwSpeedMaxBase = (uint)(m_fMotorSpeedBase/2);
            String szMinSpeed = textBox_MinSpeed.Text;
            float fMinCurrent;
            uint dwMinSpeed;
            float fMinPower;

            if (byControlMode == Voltage_LOOP)
            {
                // PWM mode
            }
            else if (byControlMode == Current_LOOP)
            {
                fMinCurrent = 0;
                try
                {
                    // Text that cannot be parsed as a float throws and reaches the catch, which
                    // shows the same range message as an out-of-range value.
                    fMinCurrent = float.Parse(szMinSpeed);
                    if ((fMinCurrent > fCurrentMaxBase) || (fMinCurrent < 0))
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                        retv = 1;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    // m_byIsLoadDefault selects the revert source. When it is 1, the last stored
                    // configuration value is used; otherwise the window's string resource default
                    // is used.
                    if (m_byIsLoadDefault == 1)
                    {
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString();
                    }
                    else
                    {
                        textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinCurrent");
                    }

                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = fMinCurrent;
                }
            }
            else if (byControlMode == Speed_LOOP)
            {
                dwMinSpeed = 0;
                try
                {
                    // uint.Parse rejects negative or non-integer text by throwing, so the catch
                    // covers those cases. The dwMinSpeed < 0 test can never be true for a uint.
                    dwMinSpeed = uint.Parse(szMinSpeed);
                    if ((dwMinSpeed > (dwSpeedMaxBase)) || (dwMinSpeed < 0))
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwSpeedMaxBase.ToString());
                        retv = 1;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwSpeedMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    if (m_byIsLoadDefault == 1)
                    {
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed.ToString();
                    }
                    else
                    {
                        textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinSpeed");
                    }
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed = dwMinSpeed;
                }
            }
            else
            {
                // Any control mode other than voltage, current or speed is treated as power loop
                // here.
                fMinPower = 0;
                try
                {
                    fMinPower = float.Parse(szMinSpeed);
                    // The power minimum uses a fixed upper limit of 100 instead of a computed
                    // base.
                    fCurrentMaxBase = 100;
                    if ((fMinPower > fCurrentMaxBase) || (fMinPower < 0))
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                        retv = 1;
                    }
                }
                catch(Exception err)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    if (m_byIsLoadDefault == 1)
                    {
                        textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                    }
                    else
                    {
                        textBox_MinSpeed.Text = (string)this.FindResource("Cfg_RunMinPower");
                    }
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = fMinPower;
                }

            }
            return retv;
        }

        private int CheckSpeedMinValidation()
        {
            int retv = 0;
           
            return retv;
        }

        /// <summary>
        /// Enter commits the maximum-speed box through the same validate-then-redraw sequence as
        /// the minimum box.
        /// </summary>
        private void textBox_MaxSpeed_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int retv;
            if (e.Key == Key.Return)
            {
                retv = CheckSpeedMaxValidationNew();
                if (retv == 0)
                {
                    HandleCtrlModeCurveShow();
                }
            }
        }

        private void textBox_MaxSpeed_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int retv = CheckSpeedMaxValidationNew();
            if (retv == 0)
            {
                HandleCtrlModeCurveShow();
            }

        }

        /// <summary>
        /// Mirrors the minimum validation for textBox_MaxSpeed. It uses the full bases instead of
        /// half, and a fixed limit of 300 in power mode. It returns 0 when the value was stored and
        /// 1 when the box was reverted.
        /// </summary>
        private int CheckSpeedMaxValidationNew()
        {
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_fMotorSpeedBase = 0;
            CacluCurrenAndSpeedBase();


            int retv=0;
            // For example, with a current base of 10 and a speed base of 3000, the maximum current
            // may be 0..10 and the maximum speed 0..3000.
            float fCurrentMaxBase = m_fMotorCurrentBase;
            uint dwSpeedMaxBase = (uint)m_fMotorSpeedBase;
            String szMaxSpeed = textBox_MaxSpeed.Text;
            float fMaxCurrent;
            uint dwMaxSpeed;
            float fMaxPower;

            if (byControlMode == Voltage_LOOP)
            {
                // PWM mode
            }
            else if (byControlMode == Current_LOOP)
            {
                fMaxCurrent = 0;
                try
                {
                    fMaxCurrent = float.Parse(szMaxSpeed);
                    if ((fMaxCurrent > fCurrentMaxBase) || (fMaxCurrent < 0))
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                        retv = 1;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    if (m_byIsLoadDefault == 1)
                    {
                        // When reverting, the stored maximum current is shown with three decimals,
                        // matching the format used for power.
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                    }
                    else
                    {
                        textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxCurrent");
                    }

                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = fMaxCurrent;
                }
            }
            else if (byControlMode == Speed_LOOP)
            {
                dwMaxSpeed = 0;
                try
                {
                    dwMaxSpeed = uint.Parse(szMaxSpeed);
                    if ((dwMaxSpeed > (dwSpeedMaxBase)) || (dwMaxSpeed < 0))
                    {
                        MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwSpeedMaxBase.ToString());
                        retv = 1;
                    }
                }
                    catch (Exception err)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + dwSpeedMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    if (m_byIsLoadDefault == 1)
                    {
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed.ToString();
                    }
                    else
                    {
                        textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxSpeed");
                    }
                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed = dwMaxSpeed;
                }
            }
            else
            {
                fMaxPower = 0;
                try
                {
                    fMaxPower = float.Parse(szMaxSpeed);
                    // The fixed 300 limit is set only after a successful parse.
                    fCurrentMaxBase = 300;
                    if ((fMaxPower > (fCurrentMaxBase)) || (fMaxPower < 0))
                    {
                        MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                        retv = 1;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fCurrentMaxBase.ToString());
                    retv = 1;
                }
                if (retv != 0)
                {
                    if (m_byIsLoadDefault == 1)
                    {
                        textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                    }
                    else
                    {
                        textBox_MaxSpeed.Text = (string)this.FindResource("Cfg_RunMaxPower");
                    }

                }
                else
                {
                    m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = fMaxPower;
                }
            }
            return retv;
        }

        private int CheckSpeedMaxValidation()
        {
            int retv = 0;
           
            return retv;
        }

        /// <summary>
        /// Handles the Checked event and unconditionally disables speed-curve mode. The Click
        /// handlers below set the flag from the button state instead.
        /// </summary>
        private void radioBtn_CurveSpdDis_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// byCurveEnSpd is 0 when the "Dis" button is checked and 1 otherwise. Both Click handlers
        /// redraw the curve afterwards.
        /// </summary>
        private void radioBtn_CurveSpdDis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_CurveSpdDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;
            }
            HandleCtrlModeCurveShow();
        }

        private void radioBtn_CurveSpdEn_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_CurveSpdEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;
            }
            HandleCtrlModeCurveShow();
        }

        /// <summary>
        /// byPwmRevEn follows the checked state of the Rev Dis/En pair in the same mirrored way as
        /// the other flag pairs.
        /// </summary>
        private void radioBtn_PwmRevDis_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmRevDis.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;
            }
            HandleCtrlModeCurveShow();
        }

        private void radioBtn_PwmRevEn_Click(object sender, RoutedEventArgs e)
        {
            if (radioBtn_PwmRevEn.IsChecked == true)
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 1;
            }
            else
            {
                m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;
            }
            HandleCtrlModeCurveShow();
        }


       

        /// <summary>
        /// Reads two register blocks from the device through DllDebuggerAPI and copies the low byte
        /// of each value into m_byREfuseArr, showing progress in statusBar1. It returns 0 on
        /// success, 2 if the operation type cannot be set, or the nonzero status from the
        /// pass-through call, GetCommStatus or ScanI2CAddrDevID. Each return is preceded by
        /// RestoreReadThread, so the background reader resumes after every outcome.
        /// </summary>
        public int ReadRegister()
        {
            int retv = 0;
            // The background read thread is paused first, so its traffic does not interleave with
            // these pass-through commands.
            SurspendReadThread(); // delay read register 

            // The status bar is rebuilt with seven items in a fixed order. Later code fetches the
            // elapsed-time text at index 3 and the progress bar at index 6 by position, so
            // inserting or reordering items breaks those casts.
            statusBar1.Items.Clear();
            TextBlock item1 = new TextBlock();
            item1.Text = "Device:";
            item1.Width = 50;
            item1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(item1);
            TextBlock item2 = new TextBlock();
            item2.Text = "reading reg...";
            item2.Width = 80;
            item2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            item2.VerticalAlignment = VerticalAlignment.Stretch;
            statusBar1.Items.Add(item2);

            TextBlock item3 = new TextBlock();
            item3.Text = "Elaps Time:";
            item3.Width = 80;
            statusBar1.Items.Add(item3);
            TextBlock item4 = new TextBlock();
            item4.Text = "00:00:00";
            item4.Width = 80;
            statusBar1.Items.Add(item4);
            Ellipse el = new Ellipse();
            el.HorizontalAlignment = HorizontalAlignment.Right;
            el.VerticalAlignment = VerticalAlignment.Center;
            el.Width = 12;
            el.Height = 12;
            el.Fill = this.flagEllipse.Background;

            statusBar1.Items.Add(el);
            TextBlock item5 = new TextBlock();
            item5.Text = lblMessage.Content.ToString();
            item5.Width = 80;
            statusBar1.Items.Add(item5);
            ProgressBar pgsBar = new ProgressBar();
            pgsBar.Width = 480;
            pgsBar.Height = 20;
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation = new DoubleAnimation(20, duration);
            pgsBar.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            System.Windows.Controls.ToolTip tip = new System.Windows.Controls.ToolTip();
            tip.Content = "reading efs: 20%";
            pgsBar.ToolTip = tip;
            statusBar1.Items.Add(pgsBar); 

            dtBeginTime = DateTime.Now;
            int i;
            // The first block covers 35 consecutive addresses starting at 0x85, so index i reads
            // address 0x85 + i, up to 0xA7. Values are zeroed before the request fills them.
            sPreReg.byRegisterNum = 35;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPreReg.adwRegAdd[i] = (uint)(0x85 + i);
                sPreReg.adwRegVal[i] = 0x00;
            }
            byte byHigh = 0x04, byLow = 0x13;
            bool ret1;
            // The operation type must be set before each pass-through. A false return aborts with
            // code 2.
            ret1 = DllDebuggerAPI.DLL_GPLB32SetOptType(byHigh, byLow);
            if (ret1 == false)
            {
                retv = 2;
                RestoreReadThread();
                return retv;
            }
            // Up to three pass-through attempts are made. The loop stops as soon as
            // m_byCommunicationStatus is not 1. While it stays 1, the second attempt also scans
            // the I2C address, and if the status is still 1 after the scan the method returns.
            for (i = 0; i < 3; i++)
            {
                retv = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(0, ref sPreReg);
                if (retv != 0)
                {
                    RestoreReadThread();
                    return retv;
                }
                // retv is 0 at this point, so the OR simply takes the status code from
                // GetCommStatus.
                retv |= GetCommStatus();
                if (retv != 0)
                {
                    RestoreReadThread();
                    MessageBox.Show("usb communication fail.", "RR");
                    return retv;
                }

                if (m_byCommunicationStatus == 1)
                {
                    if (i == 1)
                    {
                        retv = ScanI2CAddrDevID();
                        if (retv != 0)
                        {
                            RestoreReadThread();
                            MessageBox.Show("usb communication fail.", "RR Scan");
                            return retv;
                        }
                        if (m_byCommunicationStatus == 1)
                        {
                            RestoreReadThread();
                            return retv;
                        }

                    }
                }
                else
                {
                    break;
                }

            }
            UInt32 dwRegAddress = 0x00;


            sPreReg.byRegisterNum = 35;
            // Both branches copy the same way. Only the low byte of each 32-bit register value is
            // kept in m_byREfuseArr[0..34].
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                if (i <= 34)
                {
                    dwRegAddress = sPreReg.adwRegAdd[i];
                    m_byREfuseArr[i] = (byte)sPreReg.adwRegVal[i];
                }
                else
                {
                    dwRegAddress = sPreReg.adwRegAdd[i];
                    m_byREfuseArr[i] = (byte)sPreReg.adwRegVal[i];
                }
            }
            ProgressBar bar = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration3 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation3 = new DoubleAnimation(40, duration3);
            bar.BeginAnimation(ProgressBar.ValueProperty, doubleanimation3);
            System.Windows.Controls.ToolTip tip3 = new  System.Windows.Controls.ToolTip();
            tip3.Content = "reading:40%";
            bar.ToolTip = tip3;
            statusBar1.Items.Refresh();

            sPreCcfgReg.byRegisterNum = 4;
            // sPreReg's count grows from 35 to 39, so it describes the combined set once the four
            // extra registers are appended below.
            sPreReg.byRegisterNum += sPreCcfgReg.byRegisterNum;
            for (i = 0; i < sPreCcfgReg.byRegisterNum; i++)
            {
                // The second block reads four addresses in the order 0x04, 0x06, 0x02, 0x03. Their
                // results land at indices 35..38 in that order.
                if (i == 0)
                    sPreCcfgReg.adwRegAdd[i] = 0x04;
                else
                if (i == 1)
                    sPreCcfgReg.adwRegAdd[i] = 0x06;
                else
                if (i == 2)
                    sPreCcfgReg.adwRegAdd[i] = 0x02;
                else
                    sPreCcfgReg.adwRegAdd[i] = 0x03;
                sPreCcfgReg.adwRegVal[i] = 0x00;
            }

             byHigh = 0x04;
            byLow = 0x13;
            ret1 = DllDebuggerAPI.DLL_GPLB32SetOptType(byHigh, byLow);
            if (ret1 == false)
            {
                retv = 2;
                RestoreReadThread();
                return retv;
            }
            retv = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(0, ref sPreCcfgReg);
            if (retv != 0)
            {
                RestoreReadThread();
                return retv;
            }
            dwRegAddress = 0x00;

            for (i = 0; i < sPreCcfgReg.byRegisterNum; i++)
            {
                dwRegAddress = sPreCcfgReg.adwRegAdd[i];
                // Each extra register is written both to m_byREfuseArr and to slot 35 + i of
                // sPreReg. This makes sPreReg hold all 39 addresses and values for later use.
                m_byREfuseArr[35 + i] = (byte)sPreCcfgReg.adwRegVal[i];
                sPreReg.adwRegAdd[35 + i] = (byte)dwRegAddress;
                sPreReg.adwRegVal[35 + i] = (byte)sPreCcfgReg.adwRegVal[i];
            }
            System.Threading.Thread.Sleep(10);
            dtEndTime = DateTime.Now;
            TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
            String strTimespan = ts.ToString();
            // The first 11 characters of the TimeSpan text keep hours through hundredths of a
            // second. For example, "00:00:01.2345678" becomes "00:00:01.23". This relies on the
            // text having a fractional part.
            String strTimeTemp = strTimespan.Substring(0, 11);

            TextBlock textblock = (TextBlock)statusBar1.Items.GetItemAt(3);
            textblock.Text = strTimeTemp;

            statusBar1.Items.Refresh();


            // The progress bar goes to 100% only after both blocks have been read.
            // LogReadDataToTxt then runs before the read thread is restored.
            ProgressBar bar1 = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration1 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation1 = new DoubleAnimation(100, duration1);
            bar1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);
            System.Windows.Controls.ToolTip tip1 = new System.Windows.Controls.ToolTip();
            tip1.Content = "100%, read register completely";
            bar1.ToolTip = tip1;
            statusBar1.Items.Refresh();
            LogReadDataToTxt();
            RestoreReadThread();
            return retv;
        }

        /// <summary>
        /// Checks textBox_EBw on focus loss and reverts it when invalid. A valid entry is left in
        /// the box and is not written to m_sMotorParamCfg here.
        /// </summary>
        private void textBox_EBw_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int retv = 0;
            String szEbwTemp = textBox_EBw.Text;
            UInt16 wEbw;
            try
            {
                // UInt16.Parse already rejects negative values and values above 65535. The
                // explicit check narrows the accepted range to 0..32768.
                wEbw = UInt16.Parse(szEbwTemp);
                if ((wEbw > (32768)) || (wEbw < 0))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 32768.");
                    retv = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 32768.");
                retv = 1;
            }
            if (retv != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_EBw.Text = m_sMotorParamCfg.m_sFocParamCfg.wEbw.ToString();
                }
                else
                {
                    textBox_EBw.Text = (string)this.FindResource("Cfg_FocEbwTxtBox");
                }
            }

        }

        /// <summary>
        /// Same pattern for textBox_AtoBw. byte.Parse limits input to 0..255, and values above 200
        /// are rejected. A rejected entry is reverted from the stored fAtoBw or the Cfg_FocAtoBw
        /// resource.
        /// </summary>
        public  void textBox_AtoBw_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            int retv = 0;
            String szAtoBw = textBox_AtoBw.Text;
            byte byAtoBw;
            try
            {
                byAtoBw = byte.Parse(szAtoBw);
                if ((byAtoBw > (200)) || (byAtoBw < 0))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 200.");
                    retv = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 200.");
                retv = 1;
            }
            if (retv != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_AtoBw.Text = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw.ToString();
                }
                else
                {
                    textBox_AtoBw.Text = (string)this.FindResource("Cfg_FocAtoBw");
                }
            }
        }

        /// <summary>
        /// Accepts a start current from 0.001 to 20 inclusive. Text that cannot be parsed, or a
        /// value outside that range, shows the message and reverts the box from the stored
        /// fStartCurrent or the Cfg_StartCurrent resource.
        /// </summary>
        public  void textBox_StartCurrent_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            String szStartCurrent = textBox_StartCurrent.Text;
            int retv = 0;
            float fTemp;
            try
            {
                fTemp = float.Parse(szStartCurrent);
                if ((fTemp < 0.001) || (fTemp > 20))
                {
                    MessageBox.Show("invalid value, please input float data between 0.001 and 20.000.");
                    retv = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input float data between 0.001 and 20.000.");
                retv = 1;
            }
            if (retv != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_StartCurrent.Text = m_sMotorParamCfg.m_sStartCfg.fStartCurrent.ToString();
                }
                else
                {
                    textBox_StartCurrent.Text = (string)this.FindResource("Cfg_StartCurrent");
                }
            }
        }

     }
}
