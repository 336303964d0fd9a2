/*
 * General helpers. One converts any sequence into a DataTable by reflection, one formats a date as
 * year, month and day with a chosen separator, and one reads a branch's pre-opening flag through
 * SucursalesBll.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace NorriVo.Core.BLL
{
    public class FuncionesGenerales
    {
        #region funciones genericas

        public DataTable LINQToDataTable<T>(IEnumerable<T> varlist)
        {
            DataTable dtReturn = new DataTable();

            // column names 
            PropertyInfo[] oProps = null;

            // Null input returns an empty table with no columns. An empty sequence does the same,
            // because columns are built only from the first element.
            if (varlist == null) return dtReturn;

            foreach (T rec in varlist)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow 
                if (oProps == null)
                {
                    // Columns come from the runtime type of the first element, one for each public
                    // property, and the following rows reuse that property list.
                    oProps = rec.GetType().GetProperties();
                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition()
                        == typeof(Nullable<>)))
                        {
                            // Nullable types are unwrapped because DataColumn does not accept
                            // Nullable<T>. For example, an int? property gives an int column.
                            colType = colType.GetGenericArguments()[0];
                        }

                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dtReturn.NewRow();

                foreach (PropertyInfo pi in oProps)
                {
                    // Null property values are stored as DBNull.Value, the value a DataRow uses
                    // for a missing field.
                    dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue
                    (rec, null);
                }

                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }

        #endregion funciones genericas
        public String getDateTimeyyyyMMdd(DateTime dt, String separator)
        {
            // Month and day are padded to two digits, so month 3 becomes 03. The year also goes
            // through PadLeft(2), which leaves a four-digit year unchanged.
            return dt.Year.ToString().PadLeft(2, '0') + separator + dt.Month.ToString().PadLeft(2, '0') + separator + dt.Day.ToString().PadLeft(2, '0');
        }

        public bool sucursalEnPreapertura(int IdSucursal, int cdgimnasio)
        {
            SucursalesBll oBLL = new SucursalesBll(cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();
            sucursal = oBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal != null)
            {
                if (sucursal.swPreapertura.HasValue)
                {
                    // Returns the stored flag. A missing branch or a null flag both give false.
                    return Convert.ToBoolean(sucursal.swPreapertura);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

    }
}
