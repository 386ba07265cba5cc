namespace EzWatcherClient
{
    public class PRC
    {
        /// <summary>
        /// Port is a plain int, so nothing here keeps it within 0 to 65535.
        /// </summary>
        public int PID { get; set; }
        public int Port { get; set; }
        public string Protocol { get; set; }
    }
}
