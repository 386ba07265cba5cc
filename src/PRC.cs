/*
 * Plain data record pairing a process ID with a port and protocol name.
 */
namespace EzWatcherClient
{
    public class PRC
    {
        public int PID { get; set; }
        public int Port { get; set; }
        public string Protocol { get; set; }
    }
}
