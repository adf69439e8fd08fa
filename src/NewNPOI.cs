/*
 * Builds an .xls workbook from a DataTable, putting the column names in the first row and each
 * data row's values as text in the rows below. It then sends the bytes as a downloadable
 * attachment on the current HTTP response and ends that response.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

/// <summary>
/// 把DataTable导出为Excel(.xls)，以附件发送到当前响应
/// </summary>
public class NewNPOI
{
    public static void ExportDataTableToExcel(DataTable dt, string fileName, string sheetName)
    {
        HSSFWorkbook workbook = new HSSFWorkbook();
        ISheet sheet = workbook.CreateSheet(sheetName);
        IRow header = sheet.CreateRow(0);
        for (int j = 0; j < dt.Columns.Count; j++)
        {
            header.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
        }
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            IRow row = sheet.CreateRow(i + 1);
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                // Every value goes through ToString, so numbers and dates land as text cells and
                // DBNull becomes an empty string.
                row.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
            }
        }
        MemoryStream ms = new MemoryStream();
        workbook.Write(ms);
        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.ContentType = "application/vnd.ms-excel";
        response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8));
        response.BinaryWrite(ms.ToArray());
        response.End();
    }
}
