using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// What UpdateStatusBar shows after an eFuse operation: the operation, the elapsed time, a
    /// coloured light, the result text and the progress in percent.
    /// </summary>
    public class StatusBarInfo
    {
        public string DeviceStatus { get; set; }
        public string Time { get; set; }
        public Brush StatusLight { get; set; }
        public string MotorStatus { get; set; }
        public double Progress { get; set; }
    }
}
