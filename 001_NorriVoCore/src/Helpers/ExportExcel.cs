using ClosedXML.Excel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;

namespace NorriVo.Core.Helpers
{
    public static class ExportExcel
    {
        /// <summary>
        /// Exportar Base64 para Excel with the specified dt.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static string exportExcel(DataTable dt)
        {
            // The workbook is not disposed here; only the stream is. The sheet takes its column
            // headers from the DataTable column names.
            XLWorkbook wb = new XLWorkbook();
            ///Agregar nombre de hoja del archivo Excel.
            wb.Worksheets.Add(dt, "WorksheetName");
            using (MemoryStream MyMemoryStream = new MemoryStream())
            {
                ///Guardar archivo en MemoryStream
                wb.SaveAs(MyMemoryStream);
                ///Read Bytes MemoryStream
                byte[] bytesExcel = MyMemoryStream.ToArray();
                ///Convert to Base64 Array
                string objetoBase64 = Convert.ToBase64String(bytesExcel);
                // The result is the whole .xlsx file as one Base64 string, so its length grows by
                // about four thirds of the file size.
                return objetoBase64;
            }
        }
    }
}
