/*
 * Data-only classes: Profile keeps a named set of miner, batch and GPU tuning settings, all as
 * strings, and ResultObject pairs a success flag with a message.
 */
namespace EzWatcherClient
{
    public class Profile
    {
        public string ProfileName { get; set; }
        public string Miner { get; set; }
        public string Batch { get; set; }
        public string PowerLimit { get; set; }
        public string FanSpeed { get; set; }
        public string CoreColck { get; set; }
        public string MemoryClock { get; set; }
    }

    public class ResultObject
    {
        public bool Result { get; set; }
        public string Messsage { get; set; }
    }
}
