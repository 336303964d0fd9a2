using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.AppCode
{/// <summary>
/// metodos de ordenamiento
/// </summary>
    public class Orden
    {
         
        /// <summary>
        /// Sorts by the named property of the first item, read through reflection; every item must
        /// have the same type or GetValue fails.
        /// </summary>
        public GridView ordenarGrv(GridView grv, List<object> Datos, String Campo)
        {
            if (Datos.Count > 0)
            {
                //obtenemos la propiedad a través de reflexión
                PropertyInfo propiedad = Datos[0].GetType().GetProperty(Campo);

                //Crearemos una lista según el valor del Session de la cadena de ordenamiento
                String Orden = getSortDirection(Campo);
                // getSortDirection toggles session state, so calling it more than once per click
                // flips the direction twice.
                if (Orden == "ASC")
                    Datos = Datos.OrderBy(p => propiedad.GetValue(p, null)).ToList(); //Orden Asendente
                else
                    Datos = Datos.OrderByDescending(p => propiedad.GetValue(p, null)).ToList(); //Orden descendente

                grv.DataSource = Datos; //Asignamos la Lista ordenada, como DataSource del Origen de Datos
                grv.DataBind(); //Aplicamos los cambios de Datos enlazados          
            }
            return grv;
        }

        public GridView ordenarGrv(GridView grv, DataTable Datos, String Campo)
        {
            if (Datos != null)
            {
                String Orden = getSortDirection(Campo);

                DataTable dt = new DataTable();
                dt.TableName = Datos.TableName;
                foreach (DataColumn dc in Datos.Columns)
                {
                    dt.Columns.Add(dc.ColumnName, dc.DataType);
                }

                // Campo goes straight into the sort string, so it must be an existing column name;
                // an empty list keeps the grid unchanged.
                foreach (DataRow dr in Datos.Select("", Campo + " " + Orden))
                {
                    dt.ImportRow(dr);
                }

                grv.DataSource = dt; //Asignamos la Lista ordenada, como DataSource del Origen de Datos
                grv.DataBind(); //Aplicamos los cambios de Datos enlazados        
            }
            return grv;
        }


        public GridView ordenarGrv(GridView grv, SqlDataSource sdsDatos, String Campo)
        {
            if (sdsDatos != null)
            {
                String sql = sdsDatos.SelectCommand;
                String Orden = getSortDirection(Campo);

                // Removes the last ORDER BY clause and the character before it, assuming a space
                // precedes it.
                int poc_order = sql.ToLower().LastIndexOf("order by", sql.Length);
                if (poc_order != -1)
                    sql = sql.Substring(0, poc_order - 1);

                // The rebuilt text is assigned back to SelectCommand before the rebind.
                sql = sql + " ORDER BY " + Campo + " " + Orden;
                sdsDatos.SelectCommand = sql;
                sdsDatos.DataBind();
                grv.DataBind();
            }
            return grv;
        }
        
        /// <summary>
        /// Returns a new sorted list; the caller's list object is not reordered in place.
        /// </summary>
        public List<object> ordenarLista(List<object> Datos, String Campo)
        {
            if (Datos.Count > 0)
            {
                //obtenemos la propiedad a través de reflexión
                PropertyInfo propiedad = Datos[0].GetType().GetProperty(Campo);

                //Crearemos una lista según el valor del Session de la cadena de ordenamiento
                String Orden = getSortDirection(Campo);
                if (Orden == "ASC")
                    Datos = Datos.OrderBy(p => propiedad.GetValue(p, null)).ToList(); //Orden Asendente
                else
                    Datos = Datos.OrderByDescending(p => propiedad.GetValue(p, null)).ToList(); //Orden descendente
            }
            return Datos;
        }

        public DataTable ordenarDataTable(DataTable Datos, String Campo)
        {
            if (Datos != null)
            {
                String Orden = getSortDirection(Campo);
                DataTable dt = new DataTable();
                dt.TableName = Datos.TableName;
                foreach (DataColumn dc in Datos.Columns)
                {
                    dt.Columns.Add(dc.ColumnName, dc.DataType); //Copia las columnas
                }

                // Rows are copied into a fresh table with the same column names and types;
                // constraints and keys are not carried over.
                foreach (DataRow dr in Datos.Select("", Campo + " " + Orden))
                {
                    dt.ImportRow(dr); //Copia registros ordenador seleccionados
                }
                return dt;
            }
            else
                return Datos;
        }
        
        /// <summary>
        /// The data source's Select must return a DataView for this cast to succeed.
        /// </summary>
        public DataTable SQLDataSourceToDataTable(SqlDataSource sds)
        {
            DataView dv = (DataView)sds.Select(DataSourceSelectArguments.Empty);
            DataTable dt = dv.ToTable();
            return dt;
        }
        /// <summary>
        /// crear session de los campos ordenados
        /// </summary>
        /// <param name="Campo"></param>
        /// <returns></returns>
        public String getSortDirection(String Campo)
        {
            //Por defecto, establecemos la ordenacion en DESC
            String NuevaDireccion = "DESC";
            //Leemos la SortExpression almacenada en la sesion
            if (System.Web.HttpContext.Current.Session["SortExpression"] != null)
            {
                //Comprobamos el SortExpression
                if (System.Web.HttpContext.Current.Session["SortExpression"].ToString() == Campo)
                {
                    //Del tipo "Id" + "ASC"
                    System.Web.HttpContext.Current.Session["SortExpression"] = null; //quitamos el SortExpression
                    NuevaDireccion = "ASC"; //cambiamos la direccion de ordenación
                }
                else
                    System.Web.HttpContext.Current.Session["SortExpression"] = Campo; //Del tipo "Id" + "DESC"
            }
            else
                System.Web.HttpContext.Current.Session["SortExpression"] = Campo;

            return NuevaDireccion;
        }
    }
}
