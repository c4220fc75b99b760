/*
 * Checks that the MainWindow.g.cs the build generates under src/obj matches the committed
 * src/MainWindow.g.cs, once both pass through Normalise.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace IxbeZo.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Code lines without blanks, #line/#pragma, comments, usings and the attributes the build tool adds;
        /// the root's events are written as this.X by the older markup compiler that made the committed file.
        /// </summary>
        private static string Normalise(string strPath)
        {
            return string.Join("\n", File.ReadAllLines(strPath)
                .Select(s => s.Trim().Replace("((IxbeZo.MainWindow)(target)).", "this."))
                .Where(s => s.Length > 0 && !s.StartsWith("#") && !s.StartsWith("//") && !s.StartsWith("using ")
                    && !s.Contains("SuppressMessageAttribute") && !s.Contains("GeneratedCodeAttribute")));
        }

        [Fact]
        public void MainWindowXamlYieldsTheCommittedFieldsAndConnectCases()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs from the test output folder to the first ancestor holding QuabeFen.sln; dir
            // becomes null if no ancestor has it.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "QuabeFen.sln")))
                dir = dir.Parent;
            Assert.True(dir != null, "QuabeFen.sln not found above " + AppContext.BaseDirectory);

            string strSrc = Path.Combine(dir.FullName, "src");
            string strObj = Path.Combine(strSrc, "obj");
            // Each configuration folder under obj, such as Debug or Release, may hold a net48
            // output; the newest by write time is compared, so the last build wins.
            string strGenerated = Directory.Exists(strObj)
                ? Directory.GetDirectories(strObj).Select(d => Path.Combine(d, "net48", "MainWindow.g.cs"))
                    .Where(File.Exists).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            Assert.True(strGenerated != null, "No src/obj/<Configuration>/net48/MainWindow.g.cs: build the program first.");

            // The committed file is the expected value and the freshly generated one the actual.
            Assert.Equal(Normalise(Path.Combine(strSrc, "MainWindow.g.cs")), Normalise(strGenerated));
        }
    }
}
