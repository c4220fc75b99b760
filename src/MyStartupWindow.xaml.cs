using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeZo
{
    /// <summary>
    /// MyStartupWindow.xaml 的交互逻辑
    /// Picks the sensor mode (0 Full, 1 Sensor, 2 Sensorless, 3 HallIC cool fan, 4 SaoDiBao) and
    /// its circuit type. The last choice is kept in the user settings.
    /// </summary>
    public partial class MyStartupWindow : Window
    {
        private short m_i16SensorMode;
        private byte m_byCircuitType;
        private bool m_blReload = false;

        public MyStartupWindow()
        {
            InitializeComponent();

            m_i16SensorMode = Properties.Settings.Default.SensorMode;
            m_byCircuitType = Properties.Settings.Default.CircuitType;

            // Selecting the mode fills the circuit list, so the saved type is selected after it.
            comboBox_SensorMode.SelectedIndex = m_i16SensorMode;
            if (m_byCircuitType < comboBox_CircuitType.Items.Count)
                comboBox_CircuitType.SelectedIndex = m_byCircuitType;
        }

        #region <<< Getters >>>

        public short GetSensorMode()
        {
            return m_i16SensorMode;
        }

        public byte GetCircuitType()
        {
            return m_byCircuitType;
        }

        // True when the choice made here differs from the saved one.
        public bool GetReloadFlag()
        {
            return m_blReload;
        }

        #endregion

        private void comboBox_SensorMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            comboBox_CircuitType.Items.Clear();
            switch (comboBox_SensorMode.SelectedIndex)
            {
                case 1:
                    for (int i = 0; i < 7; i++)
                        comboBox_CircuitType.Items.Add(FindResource("SensorCircuitType" + i));
                    break;
                case 2:
                    for (int i = 0; i < 4; i++)
                        comboBox_CircuitType.Items.Add(FindResource("SensorlessCircuitType" + i));
                    break;
                case 3:
                    comboBox_CircuitType.Items.Add("1R");
                    comboBox_CircuitType.Items.Add("2R");
                    break;
            }
            // Full and SaoDiBao have no circuit type.
            comboBox_CircuitType.IsEnabled = comboBox_CircuitType.Items.Count > 0;
            if (comboBox_CircuitType.IsEnabled)
                comboBox_CircuitType.SelectedIndex = 0;
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            short i16SensorMode = (short)comboBox_SensorMode.SelectedIndex;
            byte byCircuitType = (byte)Math.Max(comboBox_CircuitType.SelectedIndex, 0);

            m_blReload = (i16SensorMode != m_i16SensorMode) || (byCircuitType != m_byCircuitType);
            m_i16SensorMode = i16SensorMode;
            m_byCircuitType = byCircuitType;

            Properties.Settings.Default.SensorMode = m_i16SensorMode;
            Properties.Settings.Default.CircuitType = m_byCircuitType;
            Properties.Settings.Default.Save();

            // Closes the window, so the main window created next becomes the application's.
            DialogResult = true;
        }
    }
}
