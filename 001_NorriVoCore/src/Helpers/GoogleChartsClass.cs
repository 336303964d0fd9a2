/*
 * Turns the rows of a report query into text fragments for the JSON data table format of Google
 * Charts. cargarDatos fetches the report's DataTable through InformeBll and passes it to
 * configurarArrayToDataTable. That method builds a string matrix whose row 0 holds the column
 * descriptors and whose later rows hold the cell objects. devolverJsonAConvertir then wraps each
 * matrix row in a one-element object array and adds the brackets around the header row and around
 * the block of data rows. Each method logs any exception through CoreException and then rethrows
 * it.
 */
using NorriVo.Core.BLL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using CoreException = Errores.dLogs;

namespace NorriVo.Core.Helpers
{
    public class GoogleChartsClass
    {
        #region Metodos

        /// <summary>
        /// Cargars the datos.
        /// </summary>
        /// <param name="Informe">The informe.</param>
        /// <param name="cdSucursal">The cd sucursal.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <param name="dtmFechaDesde">The DTM fecha desde.</param>
        /// <param name="dtmFechaHasta">The DTM fecha hasta.</param>
        /// <param name="nit">The nit.</param>
        /// <returns></returns>
        public string[,] cargarDatos( string Informe,int cdSucursal, int cdgimnasio, DateTime dtmFechaDesde, DateTime dtmFechaHasta, string nit)
        {
            // An error from the query, or from an empty result, is logged here after
            // configurarArrayToDataTable has already logged it.
            try
            {
                ///instanciar propiedades bll
                InformeBll infBLL = new InformeBll(cdgimnasio);
                ///Contiene el dataTable del stored Procedure
                DataTable list = new DataTable();
                ///Obtener datos del stored procedure 
                list = infBLL.GetDatosInforme(Informe, cdgimnasio, cdSucursal, dtmFechaDesde, dtmFechaHasta, nit);
                ///llamar a metodo configurar array dinamico 
                string[,] dataGrid = configurarArrayToDataTable(list);
                ///Obtener array para cargar chart dinamico
                return dataGrid;
            }
            catch (Exception err)
            {
                CoreException ex = new CoreException();
                ex.EscribirError(err);
                throw err;
            }
        }

        /// <summary>
        /// Devolvers the json a convertir.
        /// </summary>
        /// <param name="matrizDataTable">The matriz data table.</param>
        /// <returns></returns>
        public object[] devolverJsonAConvertir(string[,] matrizDataTable)
        {
            try
            {
                // Null input or input with no rows gives an empty array, not an exception.
                if (matrizDataTable == null)
                    return new object[] { };
                if (matrizDataTable.GetLength(0) == 0)
                    return new object[] { };
                object[] datos = new object[matrizDataTable.GetLength(0)];
                int cont = 0;
                string datarow = string.Empty;
                int noColumns = matrizDataTable.GetLength(1);
                // Each matrix row becomes one string. Row 0 is wrapped as "[...],". The first data
                // row gets an opening "[" and the last data row gets a closing "]", while the rows
                // between get neither. With two columns and one data row the result is "[h0,h1],"
                // then "[c0,c1]". The cells already carry their own separating commas.
                for (int i = 0; i < matrizDataTable.GetLength(0); i++)
                {
                    for (int j = 0; j < noColumns; j++)
                    {
                        if (i == 0)
                            datarow = datarow + ((j == 0) ? "[" : "") + matrizDataTable[i, j].ToString() + ((j == noColumns - 1) ? "]," : "");
                        else
                            datarow = datarow + ((i == 1 && j == 0) ? "[" : "") + matrizDataTable[i, j].ToString() + ((i == matrizDataTable.GetLength(0) - 1 && j == noColumns - 1) ? "]" : "");

                    }
                    datos[cont] = new object[] { datarow };
                    datarow = string.Empty;
                    cont++;
                }

                return datos;
            }
            catch (Exception err)
            {
                CoreException ex = new CoreException();
                ex.EscribirError(err);
                throw err;
            }
           
        }



        #endregion

        #region Metodos privados

        /// <summary>
        /// Configurars the datatable.
        /// </summary>
        /// <param name="dtView">The dt view.</param>
        /// <returns></returns>
        private string[,] configurarArrayToDataTable(DataTable dtView)
        {
            try
            {
                // A null or empty table is treated as an error rather than as an empty chart. The
                // message is logged and thrown to the caller.
                if (dtView == null || dtView.Rows.Count == 0)
                    throw new Exception("La consulta no tiene registros");
                int noColumns = dtView.Columns.Count;
                string[,] datos = new string[dtView.Rows.Count + 1, noColumns];//Se agrega una fila por el titulo de las columnas.

                int j = 0;
                while (j < noColumns)
                {
                    string title = dtView.Columns[j].Caption;
                    string tUtil = dtView.Columns[j].DataType.Name;
                    string tipo;//Tipo para googleChars
                    // Double, Decimal, Int32 and Int64 become number, and DateTime becomes date.
                    // Every other type, Byte and Boolean included, becomes string.
                    if (tUtil == "Double" || tUtil == "Decimal" || tUtil == "Int32" || tUtil == "Int64")
                        tipo = "number";
                    else if (tUtil == "Byte" || tUtil == "Boolean")
                        tipo = "string";
                    else if (tUtil == "DateTime")
                        tipo = "date";
                    else
                        tipo = "string";

                    // Header cell, for example {"label":"Total","type":"number"}, followed by a
                    // comma unless it is the last column.
                    datos[0, j] = "{\"label\":\"" + HttpUtility.JavaScriptStringEncode(title) + "\",\"type\":\"" + tipo + "\"}" + ((j < noColumns - 1) ? "," : "");
                    j++;
                }
                for (int i = 0; i < dtView.Rows.Count; i++)
                {
                    for (int j1 = 0; j1 < noColumns; j1++)
                    {
                        string dtvalue = dtView.Rows[i][j1].ToString();
                        // Line breaks are removed so the value stays on one line inside the JSON
                        // text.
                        dtvalue = dtvalue.Replace("\r", "").Replace("\n", "");
                        //Tipo (number = interger, string = string, date = date  )
                        string tUtil = dtView.Columns[j1].DataType.Name;
                        string tipo;//Tipo para googleChars
                        if (tUtil == "Double" || tUtil == "Decimal" || tUtil == "Int32" || tUtil == "Int64")
                            tipo = "number";
                        else if (tUtil == "Byte" || tUtil == "Boolean")
                            tipo = "string";
                        else if (tUtil == "DateTime")
                            tipo = "date";
                        else
                            tipo = "string";

                        // Each cell is {"v":value,"f":text}. An empty value becomes 0 whatever its
                        // type. Strings are quoted and escaped, and dates go through valorFecha.
                        // Numbers have commas turned into points, so "1234,5" becomes 1234.5. The
                        // "f" part keeps the original text, escaped. A comma follows every cell
                        // except the one in the last column.
                        datos[i + 1, j1] =
                            "{\"v\":" + ((tipo == "string") ? ((string.IsNullOrEmpty(dtvalue)) ? "0" : "\"" + HttpUtility.JavaScriptStringEncode(dtvalue) + "\"") : ((string.IsNullOrEmpty(dtvalue)) ? "0" : (tipo == "date") ? valorFecha(dtView.Rows[i][j1]) : dtvalue.Replace(",", ".").ToString())) + ",\"f\":\"" + HttpUtility.JavaScriptStringEncode(dtvalue) + "\"}" + ((i >= dtView.Rows.Count || j1 >= noColumns - 1) ? "" : ",");

                    }
                }
                return datos;
            }
            catch (Exception err)
            {
                CoreException ex = new CoreException();
                ex.EscribirError(err);
                throw err;
            }
        }

        private static string valorFecha(object valor)
        {
            // The value must be a DateTime, or the cast throws. The month is zero-based, as the
            // JavaScript Date form expects, so March 5 at 14:30:00 becomes "Date(y,2,5,14,30,0)",
            // where y is the year.
            DateTime fecha = (DateTime)valor;
            return "\"Date(" + fecha.Year + "," + (fecha.Month - 1) + "," + fecha.Day + "," + fecha.Hour + "," + fecha.Minute + "," + fecha.Second + ")\"";
        }
        #endregion
    }
}
