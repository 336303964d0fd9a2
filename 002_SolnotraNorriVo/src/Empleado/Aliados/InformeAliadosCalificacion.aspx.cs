/*
 * Serves a page whose static web method builds a ratings report for allies. It reads the employee
 * session, checks and parses the date filters, and asks InformeBll for a two-table DataSet. It
 * then maps the first table to summary rows and the second to individual ratings. Page_Load is
 * empty, so all the work happens in the web method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Aliados
{
    public class InformeAliadosCalificacion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [System.Web.Services.WebMethod]
        public static eAliadosInformeCalificacion GetInformeAliadosCalificacion(eAliadosInformeCalificacion.Filters filters)
        {
            ObjSession session = new ObjSession();
            // The new instance above is overwritten by the session entry, so a missing "Empleado"
            // entry gives null here and becomes a "DeadSession" exception.
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            if (string.IsNullOrEmpty(filters.fechaInicioString) || string.IsNullOrEmpty(filters.fechaFinString))
            {
                throw new Exception("Debe ingresar las fechas para realizar la consulta.");
            }

            // Convert.ToDateTime uses the server's current culture, so day and month order depends
            // on it, and text it cannot parse throws a FormatException.
            filters.fechaInicio = Convert.ToDateTime(filters.fechaInicioString);
            filters.fechaFin = Convert.ToDateTime(filters.fechaFinString);

            eAliadosInformeCalificacion info = new eAliadosInformeCalificacion();
            var bll = new InformeBll(session.cdgimnasio);

            DataSet ds = bll.GetInformeAliadosCalificacion(filters, session.cdgimnasio);
            // When ds is null or a table has no rows, the matching list is never assigned, so the
            // returned object can carry neither list.
            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    List<eAliadosInformeCalificacion.Head> tabulacion = new List<eAliadosInformeCalificacion.Head>();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        tabulacion.Add(new eAliadosInformeCalificacion.Head()
                        {
                            tipo = item["tipo"].ToString(),
                            nombre = item["nombre"].ToString(),
                            cantidadEvaluaciones = Convert.ToInt32(item["cantidadEvaluaciones"]),
                            calificacion = Convert.ToDouble(item["calificacion"])
                        });
                    }
                    info.tabulacion = tabulacion;
                }

                if (ds.Tables[1].Rows.Count > 0)
                {
                    List<eAliadosInformeCalificacion.Detail> detalle = new List<eAliadosInformeCalificacion.Detail>();
                    foreach (DataRow item in ds.Tables[1].Rows)
                    {
                        // Here calificacion is converted to int, not double as in the summary. A
                        // null or DBNull fechaCreacion becomes an empty string, and any other
                        // value becomes "yyyy-MM-dd HH:mm:ss" text.
                        detalle.Add(new eAliadosInformeCalificacion.Detail()
                        {
                            tipo = item["tipo"].ToString(),
                            nombre = item["nombre"].ToString(),
                            id = Convert.ToInt32(item["id"]),
                            calificacion = Convert.ToInt32(item["calificacion"]),
                            nombreCliente = item["nombreCliente"].ToString(),
                            comentarios = item["comentarios"].ToString(),
                            fechaCreacion = item["fechaCreacion"] == null || item["fechaCreacion"] == DBNull.Value ? string.Empty : Convert.ToDateTime(item["fechaCreacion"]).ToString("yyyy-MM-dd HH:mm:ss")
                        });
                    }
                    info.detalle = detalle;
                }
            }


            // As a page method's return value, info is serialized to JSON for the client.
            return info;

        }

    }
}
