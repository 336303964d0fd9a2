/*
 * Reads the classes of one gym branch through ClasesBll and turns each data row into an Informe
 * object whose fields are all strings, ready to be serialized for the page. It also deletes one
 * class, taking the class id from a dynamic JSON payload and the gym id from the employee stored
 * in the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;


namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Clases : System.Web.UI.Page
    {
        /// <summary>
        /// Walks the table by index, building one Informe per row. A table with no rows yields an
        /// empty list rather than null.
        /// </summary>
        public static List<Informe> CargarTabla(int cdgimnasio, int cdsucursal)
        {
            List<Informe> lista = new List<Informe>();
            ClasesBll cl = new ClasesBll();
            DataTable tabla = new DataTable();
            tabla = cl.llenarTablaClases(cdgimnasio, cdsucursal);

            int i = 0;
            if (tabla.Rows.Count > 0)
            {
                while (i < tabla.Rows.Count)
                {
                    Informe i1 = new Informe();
                    i1.cdclase = tabla.Rows[i]["cdclase"] == null ? "" : tabla.Rows[i]["cdclase"].ToString();
                    i1.nombre = tabla.Rows[i]["nombre"] == null ? "" : tabla.Rows[i]["nombre"].ToString();
                    // These two columns are converted directly, without the empty-string fallback
                    // applied to the other columns.
                    i1.tiempo_maximo_reserva = tabla.Rows[i]["tiempo_maximo_reserva"].ToString();
                    i1.horas_anticipa_reserva = tabla.Rows[i]["horas_anticipa_reserva"].ToString();
                    i1.cupo_maximo = tabla.Rows[i]["cupo_maximo"] == null ? "" : tabla.Rows[i]["cupo_maximo"].ToString();
                    i1.reservas = tabla.Rows[i]["reservas"] == null ? "" : tabla.Rows[i]["reservas"].ToString();
                    i1.min_puntos = tabla.Rows[i]["min_puntos"] == null ? "" : tabla.Rows[i]["min_puntos"].ToString();
                    i1.estado = tabla.Rows[i]["estado"] == null ? "" : tabla.Rows[i]["estado"].ToString();
                    lista.Add(i1);
                    i += 1;
                }
            }
            if (lista == null)
            {
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Returns DeleteById's result. Any exception, such as an unparsable id or an absent
        /// session object, is caught and reported as false.
        /// </summary>
        public bool CencelarH(int cdgimnasio, dynamic Jsondato)
        {
            bool resul;
            // The employee session object supplies the gym id used in the delete call.
            ObjSession usursession = (ObjSession)HttpContext.Current.Session["Empleado"];

            Funciones fun = new Funciones();
            try
            {
                var id = Jsondato[0].getClaseId.Value.ToString().Trim() != string.Empty ? Jsondato[0].getClaseId.Value.ToString().Trim() : DBNull.Value;
                // The id text is trimmed before parsing, so a getClaseId of " 17 " becomes 17.
                int cdclase = int.Parse(id);
                ClasesBll cl = new ClasesBll();
                // The gym id here comes from the session, not from the cdgimnasio parameter.
                bool respuesta = cl.DeleteById(cdclase, usursession.cdgimnasio);
                if (respuesta == true)
                {
                    resul = true;
                }
                else
                {
                    resul = false;
                }
                return resul;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
