/*
 * Tests two record writers by calling each twice on one path and reading the file back. CSVHelper
 * must write the header once and quote a field containing a comma or quote, doubling the quotes.
 * ExcelHelper must leave one title row followed by both data rows.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace IxbeZo.Tests
{
    public class RecordFileTests : IDisposable
    {
        private readonly string m_strDir = Directory.CreateTempSubdirectory("h1rec").FullName;

        public void Dispose() => Directory.Delete(m_strDir, true);

        private static DataTable OneRowTable(string[] astrColumns, params object[] values)
        {
            // Columns added without a type are string columns, so numbers passed in are stored as
            // text, which is why the sheet cells below are read with StringCellValue.
            DataTable dt = new DataTable();
            foreach (string c in astrColumns)
                dt.Columns.Add(c);
            dt.Rows.Add(values);
            return dt;
        }

        [Fact]
        public void CsvRowsOfTwoCallsAppendUnderOneHeader()
        {
            string strPath = Path.Combine(m_strDir, "err.csv");
            string[] astrColumns = { "Time", "ExeCnt", "Desc", "Fault Code" };
            CSVHelper csv = new CSVHelper(strPath, astrColumns);

            csv.ExportDataTable2CSV(OneRowTable(astrColumns, "05/01 10:00:00", 3, "usb fail", 0));
            csv.ExportDataTable2CSV(OneRowTable(astrColumns, "05/01 10:00:09", 4, "lock, \"hall\"", 2));

            Assert.Equal(new[]
            {
                "Time,ExeCnt,Desc,Fault Code",
                "05/01 10:00:00,3,usb fail,0",
                "05/01 10:00:09,4,\"lock, \"\"hall\"\"\",2",
            }, File.ReadAllLines(strPath));
        }

        [Fact]
        public void XlsGetsTitleRowOnceAndRowsOfTwoCalls()
        {
            string strPath = Path.Combine(m_strDir, "onoff.xls");
            string[] astrColumns = { "Date", "FailIdx", "Status" };
            for (int i = 1; i <= 2; i++)
            {
                // Each helper is disposed before the next is made, so the second call meets a file
                // already on disk.
                using (ExcelHelper excel = new ExcelHelper(strPath))
                {
                    excel.DataTableToExcel(OneRowTable(astrColumns, "2024/05/01", i, "FAIL"), 0, 1, "Sheet1", true, true);
                }
            }

            using (FileStream fs = File.OpenRead(strPath))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheet("Sheet1");
                // LastRowNum is zero-based, so 2 means three rows: the title and one row from each
                // call.
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal("Date", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Status", sheet.GetRow(0).GetCell(2).StringCellValue);
                Assert.Equal("1", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("2", sheet.GetRow(2).GetCell(1).StringCellValue);
            }
        }
    }
}
