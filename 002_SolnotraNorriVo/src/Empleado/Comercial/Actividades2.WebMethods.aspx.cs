/*
 * Serves the page's AJAX endpoints for commercial follow-up activities. Each static web method
 * reads the ObjSession stored under the "Empleado" session key and stops early with null, false or
 * an exception when that entry is missing. Otherwise it passes the session's cdgimnasio, and for
 * cancellations also codigoEmpleado, to a helper of the page class, so the client never chooses
 * the gym itself. The two cancellation helpers move gim_ModCom_Det rows to status 7 inside a
 * SqlTransaction and record each change through MvtoActividadBll. The remaining helpers turn
 * business-layer lists, or fixed numeric ranges, into EKeyValue pairs for drop-down lists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Data;
using System.Web.Script;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;
using NorriVo.Core;
using System.Web.UI.HtmlControls;
using ClosedXML.Excel;
using NorriVo.Core.Session;
using System.ServiceModel;
using System.Data.Linq;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {

        /// <summary>
        /// Cancels one detail row: idAct is matched against gim_ModCom_Det.intID, and the subquery
        /// limits the update to rows whose header in gim_ModCom_Enc belongs to cdgimnasio, so an id
        /// from another gym changes nothing. Even when zero rows match, it still writes the history
        /// row and returns true. It never returns false; every failure surfaces as an exception.
        /// </summary>
        private static bool anularActividades(int idAct, int cdgimnasio, int codEmp)
        {

            // The data context is used only to obtain the connection string; the update itself
            // runs on a separate SqlConnection opened below.
            using (AbstractEntityDataContext dbContext = new AbstractEntityDataContext())
            {
                using (SqlConnection conn = new SqlConnection(dbContext.Connection.ConnectionString))
                {
                    conn.Open();

                    SqlTransaction transaccion = null;
                    // The command has to be bound to this transaction, because SqlClient refuses
                    // to execute a command on a connection with a pending local transaction unless
                    // the command is enlisted in it.
                    transaccion = conn.BeginTransaction();
                    // Status is written as the literal '7', the same code stored in the history
                    // record's estado further down.
                    string sql = @"UPDATE gim_ModCom_Det SET intEstado = '7'
                                                WHERE intID = @idAct AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ";

                    using (SqlCommand cmd = new SqlCommand(sql, conn, transaccion))
                    {
                        cmd.Parameters.AddWithValue("@idAct", idAct);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.ExecuteNonQuery();
                    }

                    // Only the commit is guarded; if ExecuteNonQuery throws, the using blocks
                    // dispose the connection, which ends the uncommitted transaction.
                    try
                    {
                        transaccion.Commit();
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        transaccion.Rollback();
                        conn.Close();
                        throw ex;
                    }
                }
            }

            // The history entry is written after the transaction has been committed and the
            // connection closed, so it is not part of that transaction: if Insert throws, the
            // status change stays committed and the exception reaches the web method.
            tbl_MvtoActividad objSeg = new tbl_MvtoActividad();
            objSeg.datFechaCreacion = DateTime.Now;
            objSeg.cdempleado = codEmp;
            objSeg.estado = 7;
            objSeg.strResultado = "";
            // The detail id itself is stored as the link, the same kind of id
            // anularTodasLasActividades stores for each row it updates.
            objSeg.intFkIdModComProgramaActividad = idAct;


            MvtoActividadBll objBll = new MvtoActividadBll();
            objBll.Insert(objSeg);
        
            return true;
        }



        /// <summary>
        /// Cancels every still-open detail row under one header: here idAct is compared with
        /// intIDActividad, the header id, not the detail id. Only rows in status '1' or '3' change.
        /// For example, a header whose details are in statuses 1, 3, 3 and 7 gets three rows moved
        /// to 7 and three history entries. A header from another gym matches nothing, and the
        /// method still returns true.
        /// </summary>
        private static bool anularTodasLasActividades(int idAct, int cdgimnasio, int codEmp)
        {
            
            using (AbstractEntityDataContext dbContext = new AbstractEntityDataContext())
            {
                using (SqlConnection conn = new SqlConnection(dbContext.Connection.ConnectionString))
                {
                    conn.Open();

                    SqlTransaction transaccion = null;
                    transaccion = conn.BeginTransaction();
                    // OUTPUT inserted.intID makes the UPDATE return one row for each detail
                    // actually changed, and the reader below walks those rows to log each one.
                    string sql = @"UPDATE gim_ModCom_Det SET intEstado = '7'
                                                OUTPUT inserted.intID    
                                                WHERE intIDActividad = @idAct AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) AND intEstado IN('1','3')";

                    SqlCommand cmd = new SqlCommand(sql, conn, transaccion);
                    cmd.Parameters.AddWithValue("@idAct", idAct);
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    // The reader has to be closed before Commit, because a connection cannot run
                    // another command while a data reader is open on it unless multiple active
                    // result sets are enabled.
                    SqlDataReader r = cmd.ExecuteReader();
                    while (r.Read())
                    {
                        tbl_MvtoActividad objSeg = new tbl_MvtoActividad();
                        objSeg.datFechaCreacion = DateTime.Now;
                        objSeg.cdempleado = codEmp;
                        objSeg.estado = 7;
                        objSeg.strResultado = "";
                        // GetOrdinal finds the OUTPUT column by name, so the read does not depend
                        // on the column's position.
                        objSeg.intFkIdModComProgramaActividad = r.GetInt32(r.GetOrdinal("intID"));
                        try
                        {
                            MvtoActividadBll objBll = new MvtoActividadBll();
                            objBll.Insert(objSeg);
                        }
                        catch (Exception ex)
                        {
                            // A failed history insert rolls back the whole UPDATE, so no detail
                            // row keeps status 7 from this call; the exception is then rethrown to
                            // the caller.
                            transaccion.Rollback();
                            conn.Close();
                            throw ex;
                        }
                    }
                    r.Close();

                    try
                    {
                        transaccion.Commit();
                        conn.Close();
                    }
                    catch (Exception ex)
                    {
                        transaccion.Rollback();
                        conn.Close();
                        throw ex;
                    }

                    return true;
                }
            }
        }


        /// <summary>
        /// Maps a client-side drop-down id to its list source. An unknown id, a missing session and
        /// any exception all yield null, so the caller cannot tell these cases apart.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> fillMasterDDL(string ddlId)
        {
            try
            {
                ObjSession objEmp = new ObjSession();
                objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (objEmp == null)
                {
                    return null;
                }

                switch (ddlId)
                {
                    case "ddl_cli_responsable":
                        return listResponsables(objEmp.cdgimnasio);

                    case "ddl_cli_estado":
                        return listEstados(objEmp.cdgimnasio);

                    case "ddl_ea_estado":
                        return listEstadosModal(objEmp.cdgimnasio);

                    case "ddl_cli_actividad":
                        return listTipoActividad(objEmp.cdgimnasio);

                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        [WebMethod]
        public static List<datosFiltrados> filterActivities(int idActividad)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return null;
            }

            // The gym always comes from the session and never from the request, so results stay
            // within the logged-in employee's gym.
            return filtrarActividades(idActividad, objEmp.cdgimnasio);
        }

        [WebMethod]
        public static List<MvtoActividad> cargarHistorial(string Id)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return null;
            }

            // A null Id becomes 0; a non-numeric string makes Convert.ToInt32 throw a
            // FormatException, which is not caught here.
            int intId = Id != null ? Convert.ToInt32(Id) : 0;


            return getMvtoActividad(intId);
        }

        [WebMethod]
        public static bool saveActivities(seguimientoAct objSeguimiento)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return false;
            }



            return saveActividades(objSeguimiento, objEmp.cdgimnasio);
        }

        /// <summary>
        /// Lets the client check for a live employee session before it calls the other methods;
        /// returns true whenever the "Empleado" entry is non-null.
        /// </summary>
        [WebMethod]
        public static bool ValidateSession()
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return false; 
            }
            else
            {
                return true;
            }
        }


        [WebMethod]
        public static List<datosFiltrados> selectDetailActivities(string strIdAct)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return null;
            }

            return DetalleActividad(strIdAct, objEmp.cdgimnasio);
        }


        [WebMethod]
        public static List<datosFiltrados> selectDetailActivitiesByType(int intidtipov)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return null;
            }

            return filtrarActividadesPorTipoVenc(intidtipov, objEmp.cdgimnasio);
        }

        [WebMethod]
        public static List<encabezadoActividades> selectHeaderActivities()
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return null;
            }

            return selectEncabezadoActividades(objEmp.cdgimnasio);
        }


        [WebMethod]
        public static bool anularActivitie(int idAct)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return false;
            }

            // codigoEmpleado is passed so the history row records which employee cancelled the
            // activity.
            return anularActividades(idAct, objEmp.cdgimnasio, objEmp.codigoEmpleado);
        }


        [WebMethod]
        public static bool inProcessAct(int idAct)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return false;
            }

            return ActividadEnProceso(idAct, objEmp.cdgimnasio);
        }


        [WebMethod]
        public static bool anularAllActivities(int idAct)
        {
            ObjSession objEmp = new ObjSession();
            objEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmp == null)
            {
                return false;
            }

            // The id sent here is the header id, because anularTodasLasActividades filters on
            // intIDActividad.
            return anularTodasLasActividades(idAct, objEmp.cdgimnasio, objEmp.codigoEmpleado);
        }















        /// <summary>
        /// Unlike the other methods, a missing session throws here instead of returning null, so
        /// the client receives an error response. Entries with blank descriptions are skipped, and
        /// both key and value carry the description text. When nothing remains, the result is null
        /// rather than an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> ConsultaMovimientosdeSeguimientosCRM(int id)
        {
            ObjSession sessionData = new ObjSession();
            sessionData = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionData == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            List<EKeyValue> ListaReturn = new List<EKeyValue> { };
            MotivosSeguimientoCRMBLL objetoBLL = new MotivosSeguimientoCRMBLL(sessionData.cdgimnasio);
            List<DropDownInfoEntityString> ListaCodigos = new List<DropDownInfoEntityString>();
            ListaCodigos = objetoBLL.GetDropDownListInfo(sessionData.cdgimnasio, id);

            foreach (DropDownInfoEntityString item in ListaCodigos)
            {
                // Trim makes descriptions made only of spaces count as blank; a null Description
                // would throw on ToString.
                if (item.Description.ToString().Trim() != "")
                {
                    ListaReturn.Add(new EKeyValue() { key = item.Description.ToString(), value = item.Description });
                }
            }
            if (ListaReturn.Count > 0)
            {
                return ListaReturn;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A missing session throws an exception with the message "DeadSession". Only "Seller" is
        /// recognised; any other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession sessionData = new ObjSession();
            sessionData = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionData == null)
            {
                throw new Exception("DeadSession");
            }
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(sessionData.cdgimnasio);
                default:
                    return null;
            }
        }
        #region "Funciones Locales"

        /// <summary>
        /// The helpers below share one shape: build the matching BLL with cdgimnasio, fetch that
        /// gym's rows, and copy each row's code and display text into an EKeyValue, keeping the
        /// order the BLL returned.
        /// </summary>
        private static List<EKeyValue> listSucursales(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            SucursalesBll objBll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> list = objBll.listaSucursalesByGym(cdgimnasio);

            foreach (gim_sucursales d in list)
            {
                lista.Add(new EKeyValue() { key = d.suc_intpkIdentificacion.ToString(), value = d.suc_strNombre });
            }

            return lista;
        }

        private static List<EKeyValue> listSexos(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            SexosBll objBll = new SexosBll(cdgimnasio);
            List<gim_sexos> list = objBll.listaSexos(cdgimnasio);

            foreach (gim_sexos d in list)
            {
                lista.Add(new EKeyValue() { key = d.sex_codigo.ToString(), value = d.sex_nombre });
            }

            return lista;
        }

        private static List<EKeyValue> listHobbies(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            HobbiesBll objBll = new HobbiesBll(cdgimnasio);
            List<gim_hobbies> list = objBll.ListaHobiesByGym(cdgimnasio);

            foreach (gim_hobbies d in list)
            {
                lista.Add(new EKeyValue() { key = d.hob_codigo.ToString(), value = d.hob_nombre });
            }

            return lista;
        }

        private static List<EKeyValue> listProfesion(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ProfesionesBll objBll = new ProfesionesBll(cdgimnasio);
            List<gim_profesiones> list = objBll.listadoProfesionesByGym(cdgimnasio);

            foreach (gim_profesiones d in list)
            {
                lista.Add(new EKeyValue() { key= d.pro_codigo.ToString(), value= d.pro_descripc});
            }

            return lista;
        }

        private static List<EKeyValue> listEmpresas(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            EmpresasClientesBll objBll = new EmpresasClientesBll(cdgimnasio);
            List<gim_empresasclientes> list = objBll.getEmpresasByGym(cdgimnasio);

            foreach (gim_empresasclientes d in list)
            {
                // The key prefers RealNIT and falls back to emprcli_strNit only when RealNIT is
                // null.
                lista.Add(new EKeyValue() { key = d.RealNIT == null ? d.emprcli_strNit.ToString(): d.RealNIT.ToString(), value = d.emprcli_strNombre });
            }

            return lista;
        }

        private static List<EKeyValue> listBarrios(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            BarriosBll objBll = new BarriosBll(cdgimnasio);
            List<gim_barrios> list = objBll.listadoBarriosByGym(cdgimnasio);

            foreach (gim_barrios d in list)
            {
                lista.Add(new EKeyValue() { key = d.bar_codigo.ToString(), value = d.bar_descripcion });
            }

            return lista;
        }

        private static List<EKeyValue> listObjetivos(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ObjetivosBll objBll = new ObjetivosBll(cdgimnasio);
            List<tblObjetivos> list = objBll.listadoObjetivosByGym(cdgimnasio);

            foreach (tblObjetivos d in list)
            {
                lista.Add(new EKeyValue() { key = d.intPkObjetivo.ToString(), value = d.strDescripcion });
            }

            return lista;
        }

        private static List<EKeyValue> listReferidos(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ClientesBll objBll = new ClientesBll(cdgimnasio);
            List<vw_ListaClientesModCom> list = objBll.GetClientesByGymvW(cdgimnasio);

            foreach (vw_ListaClientesModCom d in list)
            {
                lista.Add(new EKeyValue() { key = d.cli_identifi.ToString(), value = d.strNombres });
            }

            return lista;
        }


        /// <summary>
        /// Produces 21 entries, 0 through 20, each with the same text as key and value.
        /// </summary>
        private static List<EKeyValue> listNHijosDesde(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();

            for (int i = 0; i <= 20; i++)
            {
                lista.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }

            return lista;
        }


        private static List<EKeyValue> listNHijosHasta(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();

            for (int i = 0; i <= 20; i++)
            {
                lista.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }

            return lista;
        }

        /// <summary>
        /// Produces 31 entries, 1 through 31, whatever the month.
        /// </summary>
        private static List<EKeyValue> listDia(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();

            for (int i = 1; i <= 31; i++)
            {
                lista.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }

            return lista;
        }


        /// <summary>
        /// Produces 101 entries, oldest first, from 100 years before the current year up to and
        /// including the current year.
        /// </summary>
        private static List<EKeyValue> listAnio(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();

            for (int i = DateTime.Now.Year - 100; i <= DateTime.Now.Year; i++)
            {
                lista.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }

            return lista;
        }


        private static List<EKeyValue> listEps(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            EPSBll objBll = new EPSBll(cdgimnasio);
            List<gim_eps> list = objBll.listadoEPSByGym(cdgimnasio);

            foreach (gim_eps d in list)
            {
                lista.Add(new EKeyValue() { key = d.eps_codigo.ToString(), value = d.eps_nombre });
            }

            return lista;
        }

        private static List<EKeyValue> listGrupo(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            GruposBll objBll = new GruposBll(cdgimnasio);
            List<gim_grupos> list = objBll.ListaGruposByGym(cdgimnasio);

            foreach (gim_grupos d in list)
            {
                lista.Add(new EKeyValue() { key = d.gim_codigo_grupo.ToString(), value = d.gim_descripcion_grupo });
            }

            return lista;
        }


        private static List<EKeyValue> listSubGrupo(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            SubgruposBll objBll = new SubgruposBll(cdgimnasio);
            List<gim_subgrupos> list = objBll.ListaSubGruposByGym(cdgimnasio);

            foreach (gim_subgrupos d in list)
            {
                lista.Add(new EKeyValue() { key = d.subg_intcodigo.ToString(), value = d.subg_charnombre });
            }

            return lista;
        }


        private static List<EKeyValue> listCampanias(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ModCom_campanaBll objBll = new ModCom_campanaBll(cdgimnasio);
            List<gim_ModCom_campana> list = objBll.GetByListaCampanas(cdgimnasio);

            foreach (gim_ModCom_campana d in list)
            {
                lista.Add(new EKeyValue() { key = d.intID.ToString(), value = d.campana_descripcion });
            }

            return lista;
        }

        private static List<EKeyValue> listPrioridad(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ModComPrioridadesBll objBll = new ModComPrioridadesBll(cdgimnasio);
            List<gim_ModCom_prioridades> list = objBll.GetPrioridadesByGym(cdgimnasio);

            foreach (gim_ModCom_prioridades d in list)
            {
                lista.Add(new EKeyValue() { key = d.ModCom_prio_codigo.ToString(), value = d.ModCom_prio_descripcion });
            }

            return lista;
        }

        private static List<EKeyValue> listPlantillas(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ModComPlantillasMsgBll objBll = new ModComPlantillasMsgBll(cdgimnasio);
            List<gim_ModCom_plantillasMsg> list = objBll.GetPlantillasMsgByGym(cdgimnasio);

            foreach (gim_ModCom_plantillasMsg d in list)
            {
                lista.Add(new EKeyValue() { key = d.ModCom_plant_codigo.ToString(), value = d.ModCom_plant_descripcion });
            }

            return lista;
        }
        #endregion
    }
}
