using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace IxbeZo
{
    /// <summary>
    /// Writes DataTable rows into a sheet of an .xls file (NPOI HSSF).
    /// </summary>
    public class ExcelHelper : IDisposable
    {
        private string m_strFileName;
        private IWorkbook m_workbook;

        public ExcelHelper(string fileName)
        {
            m_strFileName = fileName;
        }

        /// <summary>
        /// Writes the rows of data into sheet sheetName. A new sheet gets the column names in row
        /// iTitleRow (if isTitle) and the rows from row iDataRow on. With bAppend an existing file
        /// is kept and an existing sheet gets the rows below its last row; without it the file is
        /// written anew. Returns the number of rows written, -1 when the file cannot be read or written.
        /// </summary>
        public int DataTableToExcel(DataTable data, int iTitleRow, int iDataRow, string sheetName, bool bAppend, bool isTitle)
        {
            try
            {
                if (bAppend && File.Exists(m_strFileName))
                {
                    using (FileStream fs = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read))
                    {
                        m_workbook = new HSSFWorkbook(fs, true);
                    }
                }
                else
                {
                    m_workbook = new HSSFWorkbook();
                }

                ISheet sheet = m_workbook.GetSheet(sheetName);
                int iRow = iDataRow;
                if (sheet != null)
                {
                    iRow = sheet.LastRowNum + 1;
                }
                else
                {
                    sheet = m_workbook.CreateSheet(sheetName);
                    if (isTitle)
                        WriteRow(sheet.CreateRow(iTitleRow), data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                }

                foreach (DataRow row in data.Rows)
                {
                    WriteRow(sheet.CreateRow(iRow++), row.ItemArray);
                }

                using (FileStream fs = new FileStream(m_strFileName, FileMode.Create))
                {
                    m_workbook.Write(fs, false);
                }
                return data.Rows.Count;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return -1;
            }
        }

        private static void WriteRow(IRow row, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                row.CreateCell(i).SetCellValue(Convert.ToString(values[i]));
            }
        }

        public void Dispose()
        {
            if (m_workbook != null)
                m_workbook.Close();
        }
    }
}
