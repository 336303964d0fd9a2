using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Shared helpers for the business classes: turning a query result into a DataTable for the
    /// reports and grids, and reading the digits out of an identification text. Called both as
    /// Tools.LINQToDataTable(list) and as list.LINQToDataTable().
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Builds a DataTable whose columns come from the public properties of the first element
        /// (Nullable columns take their underlying type, nulls go in as DBNull). Null or empty
        /// input gives a table with no columns.
        /// </summary>
        public static DataTable LINQToDataTable<T>(this IEnumerable<T> varlist)
        {
            DataTable dtReturn = new DataTable();
            PropertyInfo[] oProps = null;

            if (varlist == null) return dtReturn;

            foreach (T rec in varlist)
            {
                if (oProps == null)
                {
                    oProps = rec.GetType().GetProperties();
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }
                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dtReturn.NewRow();
                foreach (PropertyInfo pi in oProps)
                {
                    object value = pi.GetValue(rec, null);
                    dr[pi.Name] = value == null ? DBNull.Value : value;
                }
                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }

        /// <summary>
        /// Returns the number made of the digits in the text, in order ("CC 1.234-5" gives 12345);
        /// 0 when the text has no digits.
        /// </summary>
        public static double extraerNumeros(string texto)
        {
            string result = string.Empty;
            for (int i = 0; i < texto.Length; i++)
            {
                if (Char.IsDigit(texto[i]))
                    result += texto[i].ToString();
            }

            double valor = 0;
            if (result.Length > 0)
            {
                valor = Convert.ToDouble(result);
            }
            return valor;
        }

        /// <summary>
        /// The message box HTML the pages put in a Literal: the error box when esError, the success
        /// box otherwise (the markup of FuncionesVarias.Mostrar_Mensaje).
        /// </summary>
        public static string CrearMensajeHtml(bool esError, string mensaje)
        {
            return new NorriVo.Core.BLL.FuncionesVarias().Mostrar_Mensaje(mensaje, esError ? 2 : 1);
        }
    }
}
