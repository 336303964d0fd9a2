/*
 * Copies DataRow values into new instances of a class by matching each public property name to a
 * column name. One class does this for a single row; the other does it for every row of a table
 * and returns the entities as a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace NorriVo.Core
{
    public class ConvertDataRowToEntitie<T> where T : class, new()
    {
        public T DataRowToEntitie(DataRow row)
        {
            T entidad = Activator.CreateInstance<T>();
            foreach (PropertyInfo info in entidad.GetType().GetProperties())
            {
                try
                {
                    PropertyInfo property = entidad.GetType().GetProperty(info.Name);
                    // Nullable properties convert to their underlying type. A missing column, or a
                    // value that cannot convert, throws; the exception is swallowed and the
                    // property keeps its default.
                    property.SetValue(entidad, Convert.ChangeType(row[info.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                }
                catch { }
            }
            return entidad;
        }
    }

    public class ConvertDataTableToList<T> where T : class, new()
    {
        public List<T> DataTableToList(DataTable table)
        {
            List<T> list = new List<T>();
            foreach (DataRow row in table.AsEnumerable())
            {
                T entidad = Activator.CreateInstance<T>();
                foreach (PropertyInfo info in entidad.GetType().GetProperties())
                {
                    try
                    {
                        PropertyInfo property = entidad.GetType().GetProperty(info.Name);
                        property.SetValue(entidad, Convert.ChangeType(row[info.Name], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType), null);
                    }
                    catch (Exception) { 

                    }
                }
                // Every row yields one entity, even when no property could be set.
                list.Add(entidad);
            }
            return list;
        }
    }
}
