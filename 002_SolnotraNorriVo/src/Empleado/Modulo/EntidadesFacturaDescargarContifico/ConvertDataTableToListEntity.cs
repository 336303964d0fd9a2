/*
 * Maps each DataTable row to a new T by copying every column whose name matches a public property,
 * converting it to the property type or, for nullables, to the underlying type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class ConvertDataTableToListEntity<T> where T : class, new()
    {
        public List<T> DataTableToList(DataTable dt)
        {
            var convertedList = new List<T>();
            foreach (DataRow dr in dt.AsEnumerable())
            {
                T oEntidad = new T();
                foreach (var item in oEntidad.GetType().GetProperties())
                {
                    try
                    {
                        var property = oEntidad.GetType().GetProperty(item.Name);
                        // A missing column or failed conversion is caught, leaving that property
                        // at its default while the remaining properties and rows continue.
                        property.SetValue(oEntidad, Convert.ChangeType(dr[item.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                    }
                    catch (Exception e) { e.Message.ToString(); };
                }
                convertedList.Add(oEntidad);
            }
            return convertedList;
        }
    }
}
