/*
 * Tests IniFile against a fresh Profile.ini in a random temp folder for each test, covering
 * listing order, overwriting, missing lookups and results too long for a small read buffer.
 */
using System;
using System.IO;
using Xunit;

namespace EzWatcherClient.Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly IniFile ini;

        public IniFileTests()
        {
            Directory.CreateDirectory(dir);
            ini = new IniFile(Path.Combine(dir, "Profile.ini"));
        }

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so every test
        /// starts with an empty file and the folder is removed recursively.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void ProfilesWrittenToSectionsComeBack()
        {
            // A file with no sections still lists one empty name, which MainWindow filters out.
            Assert.Equal(new[] { "" }, ini.GetSectionNames());

            ini.SetValue("Day", "Miner", "t-rex");
            ini.SetValue("Day", "PowerLimit", "70");
            ini.SetValue("Night", "Miner", "gminer");
            ini.SetValue("Day", "PowerLimit", "65");
            ini.SetValue("Night", "채굴기", "lolminer");

            // Sections and keys are listed in the order they were first written; writing
            // Day/PowerLimit twice leaves one key holding the later value.
            Assert.Equal(new[] { "Day", "Night" }, ini.GetSectionNames());
            Assert.Equal(new[] { "Miner", "PowerLimit" }, ini.GetEntryNames("Day"));
            Assert.Equal(new[] { "Miner", "채굴기" }, ini.GetEntryNames("Night"));
            Assert.Equal("65", ini.GetEntryValue("Day", "PowerLimit"));
            Assert.Equal("gminer", ini.GetEntryValue("Night", "Miner"));
            Assert.Equal("", ini.GetEntryValue("Night", "PowerLimit"));
            Assert.Equal("", ini.GetEntryValue("Evening", "Miner"));
        }

        [Fact]
        public void LongValuesAndSectionListsGrowTheBuffer()
        {
            string value = new string('v', 600);
            string[] sections = new string[40];
            for (int i = 0; i < sections.Length; i++)
            {
                // Each name is 29 characters long, so the 40 names come to over 1,100 characters,
                // checked together with a 600-character value.
                sections[i] = "Profile" + i.ToString("D2") + new string('x', 20);
                ini.SetValue(sections[i], "Batch", value);
            }

            Assert.Equal(sections, ini.GetSectionNames());
            Assert.Equal(value, ini.GetEntryValue(sections[39], "Batch"));
        }
    }
}
