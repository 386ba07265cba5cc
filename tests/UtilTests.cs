/*
 * Checks the Util helpers and AsyncObject: an INI round trip, daily log writing, local IPv4 lookup
 * and buffer clearing, each run against real files, folders or network adapters on the test
 * machine.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

namespace EzWatcherClient.Tests
{
    public class UtilTests
    {
        [Fact]
        public void IniValueRoundTrip()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // The random temp file does not exist yet, so SetIniValue has to create it before
                // the read can succeed.
                Util.SetIniValue(path, "Setting", "Miner", "t-rex");
                Assert.Equal("t-rex", Util.GetIniValue(path, "Setting", "Miner"));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void LoggerWritesOtherCategoriesAndDropsDebug()
        {
            string before = Directory.GetCurrentDirectory();
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "run"));
            try
            {
                // Running from a fresh folder means Logger must create log\yyyyMMdd.log beneath
                // it, since only run itself exists.
                Directory.SetCurrentDirectory(Path.Combine(dir, "run"));
                string file = Directory.GetCurrentDirectory() + @"\log\" + DateTime.Today.ToString("yyyyMMdd") + ".log";

                // The one-argument overload writes nothing, not even the file, while the category
                // overload appends lines of date, time, bracketed category and message.
                Util.Logger("debug line");
                Assert.False(File.Exists(file));
                Util.Logger("Profile", "first");
                Util.Logger("Profile", "second");

                string[] lines = File.ReadAllLines(file);
                Assert.Equal(2, lines.Length);
                Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2} \[Profile\] first$", lines[0]);
                Assert.EndsWith(" [Profile] second", lines[1]);
            }
            finally
            {
                // The working directory is restored before the delete because Windows will not
                // remove a folder that is a process's current directory.
                Directory.SetCurrentDirectory(before);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GetIPGivesTheIPv4OfAnUpEthernetAdapter()
        {
            // The expected set is every IPv4 address of Ethernet adapters that are up, so the test
            // can only pass on a machine that has such an adapter.
            var addresses = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet && n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString());

            string ip = Util.GetIP();

            Assert.Contains(ip, addresses);
            Assert.False(IPAddress.IsLoopback(IPAddress.Parse(ip)));
        }

        [Fact]
        public void ClearBufferZeroesTheBuffer()
        {
            AsyncObject obj = new AsyncObject(16);
            // Every byte is set to 0xFF first, so the zero check shows that ClearBuffer actually
            // ran.
            for (int i = 0; i < obj.Buffer.Length; i++) obj.Buffer[i] = 0xFF;

            obj.ClearBuffer();

            Assert.All(obj.Buffer, b => Assert.Equal(0, b));
        }
    }
}
