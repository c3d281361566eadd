// Stand-in for DevExpress.Web.ASPxGridView.Export: writes the rows and visible columns of the grid
// named by GridViewID to an Excel file (NPOI) sent as an attachment.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Web.ASPxGridView.Export
{
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; }

        public void WriteXlsxToResponse(string fileName)
        {
            Write(new XSSFWorkbook(), fileName + ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        }

        public void WriteXlsToResponse(string fileName)
        {
            Write(new HSSFWorkbook(), fileName + ".xls", "application/vnd.ms-excel");
        }

        private void Write(IWorkbook book, string fileName, string contentType)
        {
            ASPxGridView grid = (ASPxGridView)NamingContainer.FindControl(GridViewID);
            List<GridViewDataColumn> columns = grid.Columns.FindAll(c => c.Visible && c.FieldName != null);
            ISheet sheet = book.CreateSheet(grid.ID);
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
                header.CreateCell(i).SetCellValue(columns[i].Caption ?? columns[i].FieldName);
            foreach (DataRowView row in grid.VisibleRows())
            {
                IRow line = sheet.CreateRow(sheet.LastRowNum + 1);
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row[columns[i].FieldName];
                    // Every cell is written as text, and binary values as empty text. DevExpress's
                    // exporter writes numbers and dates as typed cells.
                    line.CreateCell(i).SetCellValue(value is byte[] ? string.Empty : Convert.ToString(value));
                }
            }
            MemoryStream stream = new MemoryStream();
            book.Write(stream);
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            response.BinaryWrite(stream.ToArray());
            response.End();
        }
    }
}
