using System;
using System.Data;
using System.IO;
using System.Linq;

namespace IxbeZo
{
    /// <summary>
    /// Appends DataTable rows to a CSV file; the header row is written when the file is created.
    /// </summary>
    public class CSVHelper
    {
        private string m_strFilePath;
        private string[] m_astrColumns;

        public CSVHelper(string filePath, string[] columns)
        {
            m_strFilePath = filePath;
            m_astrColumns = columns;
        }

        /// <summary>Appends the rows of dt. false when the file cannot be written.</summary>
        public bool ExportDataTable2CSV(DataTable dt)
        {
            try
            {
                bool bNewFile = !File.Exists(m_strFilePath);
                using (StreamWriter sw = new StreamWriter(m_strFilePath, true))
                {
                    if (bNewFile)
                        sw.WriteLine(ToCsvLine(m_astrColumns));
                    foreach (DataRow row in dt.Rows)
                    {
                        sw.WriteLine(ToCsvLine(row.ItemArray));
                    }
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        // Quotes a value only when it holds a comma, a quote or a line break.
        private static string ToCsvLine(object[] values)
        {
            return string.Join(",", values.Select(v =>
            {
                string str = Convert.ToString(v);
                if (str.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                    return str;
                return "\"" + str.Replace("\"", "\"\"") + "\"";
            }));
        }
    }
}
