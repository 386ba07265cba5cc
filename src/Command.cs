/*
 * Two data-only classes with string properties and no logic; ReturnObject is also the base that
 * RigInfo extends with rig status fields.
 */
namespace EzWatcherClient
{

    class ReturnObject
    {
        public string Command { get; set; }
        public string Result { get; set; }
        public string Ip { get; set; }
        public string Message { get; set; }
    }

    public class Command
    {
        public string command { get; set; }
        public string Ip { get; set; }
        public string param { get; set; }
    }
}
