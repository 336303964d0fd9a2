/*
 * Looks up available places for one class session and returns them as a list. The first element of
 * a dynamic array supplies the schedule, date and time fields. The stored procedure
 * spConsultarDatosClase runs on a connection built from the string of a data context opened for
 * the given gym code. Each result row's CUPO_DISPO value becomes the CUPOS of one ReservaClientes
 * item. When no rows come back the method returns null, not an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MSCaptcha;
using System.Security.Cryptography;
using System.Xml.XPath;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Jsondato must index at 0 and expose each field with a Value member, since every field is
        /// read through Value.ToString(). A missing member fails at run time, not at compile time.
        /// </summary>
        public List<ReservaClientes> listaClases(int cdgimnasio, dynamic Jsondato)
        {
            List<ReservaClientes> lp = new List<ReservaClientes>();
            using (global::NorriVo.Core.DAL.AbstractEntityDataContext db = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {

                dynamic cdhorario = Jsondato[0].getcdclase.Value.ToString().Trim() != "-1" ? Jsondato[0].getcdclase.Value.ToString().Trim() : System.DBNull.Value;
                dynamic cdsala = Jsondato[0].getFechaHora.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFechaHora.Value.ToString().Trim() : System.DBNull.Value;
                // A blank schedule field becomes DBNull.Value, so the procedure's @cdhorario
                // parameter receives SQL NULL instead of an empty string.
                dynamic cdhorario_clase = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : System.DBNull.Value;
                // The date field also becomes DBNull.Value when blank; it is only used through
                // Convert.ToString below.
                dynamic row = Jsondato[0].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFecha.Value.ToString().Trim() : System.DBNull.Value;
                dynamic hora = Jsondato[0].getHora.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHora.Value.ToString().Trim() : System.DBNull.Value;

                // Only the data context's connection string is reused; the query runs on its own
                // SqlConnection, disposed by the using block.
                string conn = db.Connection.ConnectionString;

                using (SqlConnection cn = new SqlConnection(conn))
                {
                    using (SqlCommand cmd = new SqlCommand("[spConsultarDatosClase]", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        string fechaSel = Convert.ToString(row);
                        // Keeps at most the first 10 characters. When the field is blank,
                        // Convert.ToString of DBNull gives "", which is kept.
                        fechaSel = fechaSel.Substring(0, Math.Min(10, fechaSel.Length)).Trim(); // fecha
                        // A dash-separated date such as yyyy-MM-dd is sent as yyyy/MM/dd.
                        fechaSel = fechaSel.Replace("-", "/");

                        string horaSel = Convert.ToString(hora);
                        // Takes up to 9 characters from index 10 and trims them, the time in the
                        // second part of a "yyyy-MM-dd HH:mm:ss" style string; a shorter value is
                        // kept whole. The date and time come from separate
                        // fields (getFecha and getHora).
                        horaSel = horaSel.Length > 10 ? horaSel.Substring(10, Math.Min(9, horaSel.Length - 10)).Trim() : horaSel.Trim(); // hora

                        // A timeout of 0 lets the command wait with no limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdhorario", cdhorario_clase);
                        cmd.Parameters.AddWithValue("@Fecha", fechaSel);
                        cmd.Parameters.AddWithValue("@Hora", horaSel);

                        DataTable tabla = new DataTable("Clases");
                        SqlDataAdapter mydata = new SqlDataAdapter(cmd);
                        // Fill opens the closed connection itself and closes it again once it is
                        // done.
                        mydata.Fill(tabla);
                        cn.Close();

                        if (tabla.Rows.Count > 0)
                        {
                            foreach (DataRow row2 in tabla.Rows)
                            {
                                ReservaClientes lp1 = new ReservaClientes();
                                lp1.CUPOS = row2["CUPO_DISPO"].ToString();

                                lp.Add(lp1);
                            }
                        }

                        // Callers must check for null.
                        if (lp.Count == 0)
                        {
                            return null;
                        }
                        return lp;
                    }
                }
            }
        }
    }
}
