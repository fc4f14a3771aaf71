/*
 * Writes a list of objects to a one-sheet .xlsx workbook with the OpenXml SDK, one column per
 * public property. ExportDataList does the writing. The two ExportToExcel overloads wrap it, one
 * taking a path and one asking for it with a save dialog, and both report errors through the
 * returned tuple instead of throwing.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tuple = System.Tuple;

namespace AllInOneEmailApp.Utils
{
    /// <summary>
    /// ExcelUtil 操作excel
    /// </summary>
    internal class ExcelUtil
    {
        /// <summary>
        /// Export the list to the Excel.
        /// </summary>
        public static void ExportDataList<T>(string path, List<T> list)
        {
            //Create the Excel file
            using var excelDoc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook);
            var workbookPart = excelDoc.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();
            var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new Worksheet(new SheetData());
            Sheets sheets = excelDoc.WorkbookPart.Workbook.AppendChild(new Sheets());
            // The Sheet entry links the workbook to the worksheet part by relationship id; without
            // it the rows would belong to no sheet in the workbook.
            Sheet sheet = new Sheet() { Id = excelDoc.WorkbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "数据" };
            sheets.Append(sheet);

            //获取sheet的Data对象
            SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();

            //标题
            List<PropertyInfo> pList = typeof(T).GetProperties().ToList();

            // Header names come from T, while data rows use each item's runtime type, so an item
            // of a derived type can yield more cells than there are headers.
            Row header = new Row();
            foreach (var p in pList)
            {
                Cell cell = new Cell()
                {
                    CellValue = new CellValue(p.Name),
                    DataType = CellValues.String
                };
                header.AppendChild(cell);
            }
            sheetData.Append(header);

            //内容
            foreach (var c in list)
            {
                // Rows and cells carry no explicit references; their positions come from the order
                // they are appended.
                Row conRow = new Row();
                List<PropertyInfo> cList = c.GetType().GetProperties().ToList();
                foreach (var p in cList)
                {
                    // Every value is written as a string cell, so numbers and dates arrive in the
                    // sheet as text.
                    Cell cell = new Cell()
                    {
                        CellValue = new CellValue(p.GetValue(c)?.ToString()),
                        DataType = CellValues.String
                    };
                    conRow.AppendChild(cell);
                }
                sheetData.Append(conRow);
            }

            workbookPart.Workbook.Save();
            //close the document and release the resources it consumed.
            excelDoc.Dispose();
        }

        /// <summary>
        /// Writes the list to path: true with the path written, or false with the error text.
        /// </summary>
        public static bool CreateExcelLargeData<T>(List<T> list, string path, out string filePath)
        {
            try
            {
                ExportDataList(path, list);
                filePath = path;
                return true;
            }
            catch (Exception ex)
            {
                filePath = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 导出到excel
        /// </summary>
        public static Tuple<bool, string> ExportToExcel<T>(List<T> list, string path)
        {
            // A failed write gives false with Item2 holding the exception message.
            try
            {
                ExportDataList(path, list);
                return Tuple.Create(true, string.Empty);
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 导出到excel
        /// </summary>
        public static Tuple<bool, string> ExportToExcel<T>(List<T> list)
        {
            // Cancelling the dialog writes nothing and returns the same (true, empty) result as a
            // successful export, a failed write (false, message); the default name uses
            // Environment.TickCount, e.g. result_5321900.
            try
            {
                var dialog = new SaveFileDialog()
                {
                    FileName = $"result_{Environment.TickCount}",
                    Filter = "Excel|*.xlsx",
                };
                //保存文件
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ExportDataList(dialog.FileName, list);
                }
                return Tuple.Create(true, string.Empty);
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
    }
}
