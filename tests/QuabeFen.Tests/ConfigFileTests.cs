/*
 * Tests FileScriptParser's SaveConfig and LoadConfig in a fresh temporary folder: round trip under
 * a comma-decimal culture, code 3 for foreign files, and failure when saving into a missing
 * folder.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace IxbeZo.Tests
{
    public class ConfigFileTests : IDisposable
    {
        private const string SW_NAME = "ThisSw";
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder, which Dispose
        /// removes with its contents.
        /// </summary>
        private readonly string m_strDir = Directory.CreateTempSubdirectory("h1cfg").FullName;
        private readonly CultureInfo m_culture = CultureInfo.CurrentCulture;

        public void Dispose()
        {
            CultureInfo.CurrentCulture = m_culture;
            Directory.Delete(m_strDir, true);
        }

        private FileScriptParser NewConfig()
        {
            // The values are chosen to catch lossy saving: a very small float, a uint above
            // int.MaxValue, a hex-looking string that must stay text, and two fields differing
            // only in letter case that hold different numbers.
            return new FileScriptParser { m_strSwName = SW_NAME, m_fRS = 0.0000952f, m_fDqKp = 1.7f,
                m_dStaticSpeed = 0.1, m_dwMaxSpeed = 4000000000u, m_strSlaveId = "0x1F", m_byTSMIN = 5, m_byTSMin = 7 };
        }

        [Fact]
        public void SavedConfigLoadsBackWithTheSameValues()
        {
            string strPath = Path.Combine(m_strDir, "a.pfd");
            // In de-DE, 1.7 formats as 1,7, so saving or loading by the current culture would not
            // round-trip.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal(0, NewConfig().SaveConfig(strPath));

            FileScriptParser cfg = new FileScriptParser();
            Assert.Equal(0, cfg.LoadConfig(strPath, SW_NAME));
            Assert.Equal(0.0000952f, cfg.m_fRS);
            Assert.Equal(1.7f, cfg.m_fDqKp);
            Assert.Equal(0.1, cfg.m_dStaticSpeed);
            Assert.Equal(4000000000u, cfg.m_dwMaxSpeed);
            Assert.Equal("0x1F", cfg.m_strSlaveId);
            Assert.Equal(5, cfg.m_byTSMIN);
            Assert.Equal(7, cfg.m_byTSMin);
        }

        [Theory]
        [InlineData("other program")]
        [InlineData("not xml")]
        [InlineData("missing")]
        public void FileThatIsNotAConfigOfThisProgramGives3(string strCase)
        {
            string strPath = Path.Combine(m_strDir, "b.pfd");
            if (strCase == "other program")
                new FileScriptParser { m_strSwName = "OtherSw", m_fRS = 2 }.SaveConfig(strPath);
            else if (strCase == "not xml")
                File.WriteAllText(strPath, "[Motor]\nRS=0.5\n");

            FileScriptParser cfg = NewConfig();
            Assert.Equal(3, cfg.LoadConfig(strPath, SW_NAME));
            // NewConfig set m_fRS before the failed load, so the unchanged value shows LoadConfig
            // did not overwrite it.
            Assert.Equal(0.0000952f, cfg.m_fRS);
        }

        [Fact]
        public void SaveIntoMissingFolderFailsAndCreatesNothing()
        {
            string strPath = Path.Combine(m_strDir, "none", "c.pfd");
            Assert.NotEqual(0, NewConfig().SaveConfig(strPath));
            Assert.False(Directory.Exists(Path.GetDirectoryName(strPath)));
        }
    }
}
