namespace IxbeZo
{
    /// <summary>
    /// One connected debugger in MainWindow's device list.
    /// </summary>
    public class CDevListItemData
    {
        public enum WORKER_STATE
        {
            WS_IDLE,
            WS_READY,
            WS_DOINGTASK,
            WS_DOWNLOADFILEING,
            WS_ENDEDTASK,
        }

        public string m_strDevSN;

        public WORKER_STATE DevWorkState { get; set; }
    }
}
