/*
 * Turns floating-point parameter values into small byte codes, either by matching exact values or
 * by scaling. It also derives a speed base from two fields of the shared m_sMotorParamCfg. Each
 * method stands alone and none writes state.
 */
using System;
using System.Windows;

namespace IxbeZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private byte GetStaticSpeed(double isdStaTime)
        {
            byte nRet = 0;
            // Codes 0 to 2 each accept three inputs. Any value that matches nothing falls through
            // to 0, the same code as the first group. Equality is exact, so 0.167 matches only
            // that double literal.
            if ((isdStaTime == 28) || (isdStaTime == 100) || (isdStaTime == 0.5))
                nRet = 0;
            else if ((isdStaTime == 24) || (isdStaTime == 64) || (isdStaTime == 0.25))
                nRet = 1;
            else if ((isdStaTime == 20) || (isdStaTime == 32) || (isdStaTime == 0.167))
                nRet = 2;
            else if (isdStaTime == 16)
                nRet = 3;
            else if (isdStaTime == 8)
                nRet = 4;
            else if (isdStaTime == 4)
                nRet = 5;
            else if (isdStaTime == 2)
                nRet = 6;
            else if (isdStaTime == 1)
                nRet = 7;

            return nRet;
        }

        private byte GetFocEFreqMinVal(float fFocEFreqMin)
        {
            // Divides by 0.2 and rounds to the nearest whole number, so 3.0 gives 15. The result
            // fits a byte only while the input stays between 0 and 51.
            return (byte)Math.Round((fFocEFreqMin / 0.2), 0);
        }

        private byte GetLockEmfVal(float fLockEmf)
        {
            float temp = fLockEmf;
            byte retn = 0;
            // Values that halve step by step from 16 down to 0.25 map to codes 0 to 6. Any other
            // value, including 0, maps to 7.
            if (temp == 16)
                retn = 0;
            else if (temp == 8)
                retn = 1;
            else if (temp == 4)
                retn = 2;
            else if (temp == 2)
                retn = 3;
            else if (temp == 1)
                retn = 4;
            else if (temp == 0.5)
                retn = 5;
            else if (temp == 0.25)
                retn = 6;
            else
                retn = 7;

            return retn;
        }

        private byte GetDtSelByValue(float fDtVal)
        {
            float temp = fDtVal;
            byte retn = 0;
            // The float input is compared exactly with float literals, so 0.67f matches only a
            // value that rounds to that same float. Anything unmatched maps to 7.
            if (temp == 0.5f)
                retn = 0;
            else if (temp == 0.67f)
                retn = 1;
            else if (temp == 0.83f)
                retn = 2;
            else if (temp == 1)
                retn = 3;
            else if (temp == 1.17f)
                retn = 4;
            else if (temp == 1.33f)
                retn = 5;
            else if (temp == 1.5f)
                retn = 6;
            else
                retn = 7;

            return retn;
        }

        private UInt16 GetLockMinSpeedValue()
        {
            return 0;
        }

        private float GetMotorSpeedBase()
        {
            UInt16 wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            byte byJiDuiShu = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            // 60 * wFreqBase / byJiDuiShu is integer division, so the fraction is dropped before
            // the result becomes a float: 1000 and 7 give 60000 / 7 = 8571, not 8571.43. A zero
            // byJiDuiShu throws DivideByZeroException.
            return 60 * wFreqBase / byJiDuiShu;
        }
    }
}
