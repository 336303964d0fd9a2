/*
 * Private helpers of the employee activity-registration page that read one gym's activity data
 * through the stored procedure spCargarRegistroActividades and through business-layer classes.
 * InfoActividades counts pending activities that are overdue or due within two days.
 * filtrarActividadesPorTipoVenc returns the rows of one of those two groups with a row color,
 * using the same state and date tests. When EsGerente is false, both add an @empleado parameter
 * taken from the Empleado session user, while DetalleActividad loads one activity by code without
 * it. A row of activity type 1 or 2 is flagged as having history when getMvtoActividad finds at
 * least one movement for its code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : System.Web.UI.Page
    {

        #region ""  metodos privados  ""


        /// <summary>
        /// Reads the movement rows for activity Id through MvtoActividadBll and maps each one to a
        /// MvtoActividad. The returned list is never null; with no rows it is empty, which the
        /// callers' Count &gt; 0 checks rely on.
        /// </summary>
        private List<MvtoActividad> getMvtoActividad(int Id)
        {
            try{
                MvtoActividadBll MvtoActividadBll = new MvtoActividadBll();
                DataTable dt = new DataTable();
                dt = MvtoActividadBll.GetAllByintID(Id);
                List<MvtoActividad> Lstmov = new List<MvtoActividad>();
                foreach (DataRow drw in dt.Rows)
                {
                    MvtoActividad Movimiento = new MvtoActividad();
                    Movimiento.FechaCreacion = drw["datFechaCreacion"].ToString();
                    // These integer columns are parsed from their text, so a null value becomes ""
                    // and Convert.ToInt32 throws FormatException.
                    Movimiento.Empleado = Convert.ToInt32(drw["cdempleado"].ToString());
                    Movimiento.Resultado = drw["strResultado"].ToString() != "" ? drw["strResultado"].ToString() : "";
                    // An empty estado maps to 0 instead of throwing, unlike the other integer
                    // columns.
                    Movimiento.idEstado = drw["estado"].ToString() != "" ? Convert.ToInt32(drw["estado"].ToString()) : 0;
                    Movimiento.Estado = drw["ModCom_es_descripcion"].ToString();
                    // The bit's text ("True"/"False") is parsed and shown as "Si" or "No". A null
                    // bit gives "", which Convert.ToBoolean rejects.
                    Movimiento.Renueva = Convert.ToBoolean(drw["bitRenueva"].ToString()) ? "Si" : "No";
                    Movimiento.Porque = drw["strPorque"].ToString();
                    Movimiento.IdMvtoActividad = Convert.ToInt32(drw["intMvto_Actividad"].ToString());
                    Movimiento.FkIdModComProgram = Convert.ToInt32(drw["intFkIdModComProgramaActividad"].ToString());

                    Lstmov.Add(Movimiento);
                }
                return Lstmov;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads one activity by intID through ModComProgramActividadBll.
        /// </summary>
        private gim_ModComProgramActividad actividadActual(int intID)
        {
            try
            {
                ModComProgramActividadBll BLLactividad = new ModComProgramActividadBll();
                return BLLactividad.GetByintID(intID);

            }
            catch (Exception ex)
            {
                // Registers a startup script that calls the client-side abrirError with the
                // JavaScript-encoded message, then rethrows. The dialog only reaches the browser
                // if a caller handles the exception and the page still renders.
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                throw ex;
            }
        }

        /// <summary>
        /// Returns a one-element list holding the counts of overdue and soon-due pending
        /// activities, or null when the procedure returns no rows.
        /// </summary>
        private List<datosInfo> InfoActividades(int cdgimnasio)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                
                // The session user's identification is used for the employee lookup. Without an
                // Empleado session entry, objsession is null and a non-manager call throws below.
                objsession = (ObjSession)Session["Empleado"];

               using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                // The command gets its own SqlConnection built from the data context's connection
                // string. SqlDataAdapter.Fill opens a closed connection and closes it again
                // itself.
                using (SqlCommand command = new SqlConnection(db.Connection.ConnectionString).CreateCommand())
                 {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "spCargarRegistroActividades";
                command.Parameters.Add("@cdgimnasio", System.Data.SqlDbType.Int).Value = cdgimnasio.ToString();
                        if (!EsGerente())
                        {
                            EmpleadosBll empleadosbll = new EmpleadosBll(cdgimnasio);
                            // If no employee matches the gym and identification, emp is null and
                            // reading cdempleado throws.
                            gim_empleados emp = empleadosbll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objsession.IdentificacionUsuario);
                            command.Parameters.Add("@empleado", System.Data.SqlDbType.Int).Value = emp.cdempleado;
                        }    
                System.Data.DataTable dt = new System.Data.DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(dt);
                command.Connection.Close();
                List<datosInfo> valoReturn = new List<datosInfo>();
                // Zero rows yields null rather than a list with zero counts, so callers must check
                // for null.
                if (dt.Rows.Count == 0)
                    return null;
                int actVencidas = 0;
                int actPorVencer = 0;
                foreach (DataRow drw in dt.Rows)
                {
                    // The datosFiltrados only holds the date text here. A null or unparseable
                    // dtmfechaComprom makes Convert.ToDateTime throw.
                    datosFiltrados datos = new datosFiltrados();
                    datos.strFecha = drw["dtmfechaComprom"].ToString();
                    DateTime fechaCompromiso = Convert.ToDateTime(datos.strFecha);
                    // Only state codes 1 and 4 are counted, compared with server-local
                    // DateTime.Now. Example at 10:00 on the 5th: a date on the 4th is overdue, the
                    // 7th at 09:00 is due soon, and the 7th at 11:00 is neither. A commitment at
                    // 00:00 today already counts as overdue.
                    if (drw["Estado"].ToString() == "1" || drw["Estado"].ToString() == "4")
                    {
                        if (fechaCompromiso < DateTime.Now)
                            actVencidas += 1;
                        else
                        if (fechaCompromiso >= DateTime.Now && fechaCompromiso <= DateTime.Now.AddDays(2))
                            actPorVencer += 1;
                    }
                }
                // A single datosInfo carries both totals.
                valoReturn.Add(new datosInfo
                {
                    intActVencidas = actVencidas,
                    intActPorVencer = actPorVencer

                });
                return valoReturn;
                }
                 }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads every row the procedure returns for activity code strIdAct, with no employee
        /// filter and no row color. Returns null when there are no rows.
        /// </summary>
        private List<datosFiltrados> DetalleActividad(string strIdAct, int cdgimnasio)
        {            
            try
            {
                 using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                using (SqlCommand command = new SqlConnection(db.Connection.ConnectionString).CreateCommand())
                {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "spCargarRegistroActividades";
                        command.Parameters.Add("@cdgimnasio", System.Data.SqlDbType.Int).Value = cdgimnasio.ToString();
                        // The trimmed text is converted to int when the command executes, so a
                        // code that is not a whole number fails at Fill.
                        command.Parameters.Add("@codactividad", System.Data.SqlDbType.Int).Value = strIdAct.Trim();

                        System.Data.DataTable dt = new System.Data.DataTable();
                        SqlDataAdapter adapter = new SqlDataAdapter(command);
                        adapter.Fill(dt);
                        command.Connection.Close();
                List<datosFiltrados> valoReturn = new List<datosFiltrados>();
                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow drw in dt.Rows)
                {
                    datosFiltrados datos = new datosFiltrados();
                    datos.strIdentificacion = drw["cli_identifi"].ToString();
                    datos.strCodigo = drw["intID"].ToString();
                    datos.strActividad = drw["Actividad"].ToString();
                    datos.strCliente = drw["strNombre"].ToString();
                    datos.strTelefono = drw["telefonoCliente"].ToString();
                    datos.strCelular = drw["celularCliente"].ToString();
                    datos.strEmail = drw["emailCliente"].ToString();
                    datos.strFecha = drw["dtmfechaComprom"].ToString();
                    datos.strFechaCreacion = drw["dtmfechaCreacion"].ToString();
                    datos.strObjetivo = drw["strObjetivo"].ToString();
                    datos.strResponsable = drw["strNombreEmp"].ToString();
                    datos.strResultado = drw["strresultado"].ToString();
                    datos.strEstado = drw["strEstado"].ToString();
                    datos.strTipoCliente = drw["strTipo"].ToString();
                    // Converted from the column object, so a DBNull type throws
                    // InvalidCastException.
                    datos.inttipoActividad = Convert.ToInt32(drw["inttipoActividad"]);
                    datos.boolHistorial = false;

                    // Only types 1 and 2 trigger an extra movement query per row; boolHistorial
                    // stays false for all other types.
                    if (datos.inttipoActividad == 1 || datos.inttipoActividad == 2)
                    {
                        List<MvtoActividad> Lstmov = new List<MvtoActividad>();

                        Lstmov = getMvtoActividad(Convert.ToInt32(datos.strCodigo));

                        if (Lstmov.Count > 0)
                                datos.boolHistorial = true;    
                    }
                    valoReturn.Add(datos);
                }
                return valoReturn;
                }
                 }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// idtipov picks the group: 1 gives overdue rows colored "danger", 2 gives rows due within
        /// two days colored "warning". Rows outside states 1 and 4, or outside the chosen window,
        /// are left out. The result can therefore be empty while rows exist, and it is null when
        /// the procedure returns none.
        /// </summary>
        private List<datosFiltrados> filtrarActividadesPorTipoVenc(int idtipov, int cdgimnasio)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empleado"];

                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                using (SqlCommand command = new SqlConnection(db.Connection.ConnectionString).CreateCommand())
                {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "spCargarRegistroActividades";
                command.Parameters.Add("@cdgimnasio", System.Data.SqlDbType.Int).Value = cdgimnasio.ToString();
                        // Same manager check and employee lookup as in InfoActividades, so the
                        // count and this list are built from the same procedure parameters.
                        if (!EsGerente())
                        {
                            EmpleadosBll empleadosbll = new EmpleadosBll(cdgimnasio);
                            gim_empleados emp = empleadosbll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objsession.IdentificacionUsuario);
                            command.Parameters.Add("@empleado", System.Data.SqlDbType.Int).Value = emp.cdempleado;
                        }    
                System.Data.DataTable dt = new System.Data.DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(dt);
                command.Connection.Close();
                List<datosFiltrados> valoReturn = new List<datosFiltrados>();
                if (dt.Rows.Count == 0)
                    return null;

                foreach (DataRow drw in dt.Rows)
                {
                    datosFiltrados datos = new datosFiltrados();
                    datos.strIdentificacion = drw["cli_identifi"].ToString();
                    datos.strCodigo = drw["intID"].ToString();
                    datos.strActividad = drw["Actividad"].ToString();
                    datos.strCliente = drw["strNombre"].ToString();
                    datos.strTelefono = drw["telefonoCliente"].ToString();
                    datos.strCelular = drw["celularCliente"].ToString();
                    datos.strEmail = drw["emailCliente"].ToString();
                    datos.strFecha = drw["dtmfechaComprom"].ToString();
                    datos.strFechaCreacion = drw["dtmfechaCreacion"].ToString();
                    datos.strObjetivo = drw["strObjetivo"].ToString();
                    datos.strResponsable = drw["strNombreEmp"].ToString();
                    datos.strResultado = drw["strresultado"].ToString();
                    datos.strEstado = drw["strEstado"].ToString();
                    datos.strTipoCliente = drw["strTipo"].ToString();
                    // Parsed for every row before the state check, so an unparseable commitment
                    // date throws even for a row that would be skipped.
                    DateTime fechaPactada = Convert.ToDateTime(datos.strFecha);
                    datos.inttipoActividad = Convert.ToInt32(drw["inttipoActividad"]);
                    datos.boolHistorial = false;
                    if (datos.inttipoActividad == 1 || datos.inttipoActividad == 2)
                    {
                        List<MvtoActividad> Lstmov = new List<MvtoActividad>();

                        Lstmov = getMvtoActividad(Convert.ToInt32(datos.strCodigo));

                        if (Lstmov.Count > 0)
                            datos.boolHistorial = true;
                    }
                    // "none" is only a default; rows are added only after being set to "danger" or
                    // "warning".
                    datos.strColorFila = "none";
                    if (drw["Estado"].ToString() == "1" || drw["Estado"].ToString() == "4")
                    {
                        if (idtipov == 1)
                        {
                            if (fechaPactada < DateTime.Now)
                            {
                                datos.strColorFila = "danger";
                                valoReturn.Add(datos);
                            }
                        }
                        else
                        if (idtipov == 2)
                        {
                            // The window is now ≤ date ≤ now + 2 days, inclusive at both ends,
                            // matching the count in InfoActividades.
                            if (fechaPactada >= DateTime.Now && fechaPactada <= DateTime.Now.AddDays(2))
                            {
                                datos.strColorFila = "warning";
                                valoReturn.Add(datos);
                            }
                        }
                        else
                        {
                            // Any other idtipov returns null at the first row in state 1 or 4. If
                            // no row has those states, the empty list is returned instead. For
                            // example, idtipov 3 with only state-2 rows yields an empty list.
                            return null;
                        }
                    }
                }
                return valoReturn;

                }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        #endregion
    }
}
