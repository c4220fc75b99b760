/*
 * Scans every .cs file under the solution's src folder with regular expressions for keys passed to
 * FindResource and InitSliderTicks, and checks them against the x:Key entries of
 * src/AppResources.xaml. Concatenated keys are expanded with the indices in s_dynamicKeys. A key
 * passed through a variable is recovered from the last literal assigned to that variable earlier
 * in the file. One test requires every key to exist; the other requires strings and number lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

namespace IxbeZo.Tests
{
    public class ResourceTests
    {
        // Keys the code builds by concatenation, with every index it can reach.
        private static readonly Dictionary<string, int[]> s_dynamicKeys = new Dictionary<string, int[]>
        {
            { "Cfg_HallMode", new[] { 0, 1, 3, 5, 7 } },                // byHallMd codes
            { "Cfg_WindRSDMode", new[] { 0, 1, 2, 3 } },
            { "Cfg_AlignIPDEn", new[] { 0, 1, 2, 3, 4 } },
            { "Cfg_RunControlMode", new[] { 0, 1, 2, 3 } },
            { "Cfg_OtherSpdCtrlMD", new[] { 0, 1, 2, 3 } },
            { "Cfg_FocSmpMode", new[] { 0, 1, 2, 3 } },
            { "SensorCircuitType", new[] { 0, 1, 2, 3, 4, 5, 6 } },     // E_CircuitType, sensor
            { "SensorlessCircuitType", new[] { 0, 1, 2, 3 } },         // E_CircuitType, sensorless
        };

        // Walks up to the folder holding QuabeFen.sln, from the test output and else from this file
        // (the output may lie outside the repository).
        private static string SrcDir([CallerFilePath] string strThisFile = "")
        {
            foreach (string strStart in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(strThisFile) })
            {
                // Climbs parent by parent until Parent is null at the root, so a start with no
                // QuabeFen.sln above it falls through to the next start.
                for (DirectoryInfo dir = new DirectoryInfo(strStart); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "QuabeFen.sln")))
                        return Path.Combine(dir.FullName, "src");
                }
            }
            throw new DirectoryNotFoundException("QuabeFen.sln");
        }

        private static List<string> SourceTexts()
        {
            string strSrc = SrcDir();
            // StartsWith on the joined path skips anything under src/bin or src/obj, so generated
            // .cs files there are not scanned.
            return Directory.GetFiles(strSrc, "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.StartsWith(Path.Combine(strSrc, "bin")) && !f.StartsWith(Path.Combine(strSrc, "obj")))
                .Select(File.ReadAllText).ToList();
        }

        /// <summary>x:Key → (element name, inner text) of src/AppResources.xaml.</summary>
        private static Dictionary<string, (string, string)> Resources()
        {
            string strXaml = File.ReadAllText(Path.Combine(SrcDir(), "AppResources.xaml"));
            // Only elements whose x:Key is the first attribute and whose content has no child
            // element match; for example, <sys:String x:Key="A"> Text </sys:String> gives A →
            // (sys:String, Text). ToDictionary throws if a key appears twice.
            return Regex.Matches(strXaml, @"<([\w:]+) x:Key=""([^""]+)"">([^<]*)<")
                .ToDictionary(m => m.Groups[2].Value, m => (m.Groups[1].Value, m.Groups[3].Value.Trim()));
        }

        /// <summary>Keys passed to FindResource as literals, plus the reachable dynamic ones.</summary>
        private static HashSet<string> FindResourceKeys(List<string> texts)
        {
            HashSet<string> keys = new HashSet<string>();
            foreach (string strText in texts)
            {
                foreach (Match m in Regex.Matches(strText, @"FindResource\(\s*""([^""]+)""\s*\)"))
                    keys.Add(m.Groups[1].Value);
                // A literal followed by + marks a built key. For FindResource("Cfg_HallMode" + x),
                // the keys Cfg_HallMode0, 1, 3, 5 and 7 are added, and a prefix missing from
                // s_dynamicKeys fails the test here.
                foreach (Match m in Regex.Matches(strText, @"FindResource\(\s*""([^""]+)""\s*\+"))
                {
                    Assert.True(s_dynamicKeys.ContainsKey(m.Groups[1].Value), "dynamic key not in the table: " + m.Groups[1].Value);
                    foreach (int i in s_dynamicKeys[m.Groups[1].Value])
                        keys.Add(m.Groups[1].Value + i);
                }
            }
            return keys;
        }

        /// <summary>Keys passed to InitSliderTicks, as a literal or through the string variable set just before.</summary>
        private static HashSet<string> SliderKeys(List<string> texts)
        {
            HashSet<string> keys = new HashSet<string>();
            foreach (string strText in texts)
            {
                // The second argument must be a single literal or identifier; any other expression
                // is not matched, and its key goes unchecked.
                foreach (Match m in Regex.Matches(strText, @"InitSliderTicks\(\s*[\w.]+\s*,\s*(""[^""]+""|\w+)\s*\)"))
                {
                    string strArg = m.Groups[1].Value;
                    if (strArg.StartsWith("\""))
                    {
                        keys.Add(strArg.Trim('"'));
                        continue;
                    }
                    // Looks only at text before the call and takes the last literal assigned to
                    // that name; with no such assignment the call adds no key.
                    Match last = Regex.Matches(strText.Substring(0, m.Index), @"\b" + strArg + @"\s*=\s*""([^""]+)""").LastOrDefault();
                    if (last != null)
                        keys.Add(last.Groups[1].Value);
                }
            }
            return keys;
        }

        [Fact]
        public void EveryKeyTheCodeLooksUpIsInAppResources()
        {
            List<string> texts = SourceTexts();
            Dictionary<string, (string, string)> res = Resources();
            HashSet<string> findKeys = FindResourceKeys(texts);
            HashSet<string> sliderKeys = SliderKeys(texts);

            // These known keys guard against a pattern that matches nothing, which would let the
            // check pass on an empty set.
            Assert.Contains("Cfg_Com0MdSel8", findKeys);
            Assert.Contains("Cfg_CurveCfgY25", sliderKeys);
            List<string> missing = findKeys.Concat(sliderKeys).Where(k => !res.ContainsKey(k)).ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void LookedUpTextsAreStringsAndTickKeysAreNumberLists()
        {
            List<string> texts = SourceTexts();
            Dictionary<string, (string, string)> res = Resources();

            // The code casts FindResource results to string, and InitSliderTicks uses number lists.
            foreach (string strKey in FindResourceKeys(texts).Where(res.ContainsKey))
                Assert.True(res[strKey].Item1 == "sys:String", strKey);
            foreach (string strKey in SliderKeys(texts).Where(res.ContainsKey))
            {
                Assert.True(res[strKey].Item1 == "DoubleCollection", strKey);
                // A null separator splits on any whitespace, and InvariantCulture makes 0.5 parse
                // the same on every machine.
                string[] items = res[strKey].Item2.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                Assert.All(items, s => double.Parse(s, CultureInfo.InvariantCulture));
            }
            Assert.Contains("1600", res["Cfg_FocFreqBase"].Item2.Split(' '));
        }
    }
}
