/*
 * Serves the AJAX endpoints of the employee commercial activities page, with the same flow as the
 * Actividades2 page but written as explicit if/else chains and try/finally blocks. Each web method
 * loads the ObjSession under "Empleado", returns null or false when it is absent, and otherwise
 * forwards the session's cdgimnasio, and for cancellations also codigoEmpleado, to a class helper,
 * so the gym never comes from the request. The cancellation helpers set gim_ModCom_Det rows to
 * status 7 in a SqlTransaction and log each change through MvtoActividadBll. The list helpers copy
 * BLL rows or fixed ranges into EKeyValue pairs for drop-downs, including message templates
 * filtered by id and "como supo" entries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Net.Mail;
using NorriVo.Core;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {


        /// <summary>
        /// Cancels one detail row matched by its own intID, but only if its header in
        /// gim_ModCom_Enc belongs to cdgimnasio; an id from another gym updates nothing. The
        /// history row is still inserted and true is returned even when zero rows changed. The
        /// method never returns false; any failure comes out as an exception.
        /// </summary>
        private static bool anularActividades(int idAct, int cdgimnasio, int codEmp)
        {
            //actualiza  la actividad Consulta por el ID enviado

            using (AbstractEntityDataContext c = new AbstractEntityDataContext())
            {
                // The data context only supplies the connection string; the update itself runs on
                // its own SqlConnection.
                using (SqlConnection con = new SqlConnection(c.Connection.ConnectionString))
                {

                    con.Open();
                    // The command below must be enlisted in this transaction, because SqlClient
                    // will not run a command on a connection with a pending local transaction
                    // otherwise.
                    SqlTransaction tran = con.BeginTransaction();
                    // The subquery on gim_ModCom_Enc is what keeps the change inside the session's
                    // gym; the literal '7' matches the estado written to the history record.
                    string consulta = @"UPDATE gim_ModCom_Det SET intEstado = '7'
                                                WHERE intID = @idAct AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ";
                    using (SqlCommand cmd = new SqlCommand(consulta, con, tran))
                    {
                        cmd.Parameters.AddWithValue("@idAct", idAct);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.ExecuteNonQuery();
                    }

                    // The finally block closes the connection whether Commit succeeds or fails, so
                    // the history insert below always runs after the connection has been closed.
                    try
                    {
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        con.Close();
                        throw ex;
                    }
                    finally
                    {
                        con.Close();
                    }

                }
            }

            //actualiza el historial de la actividad

            tbl_MvtoActividad mvtoAct = new tbl_MvtoActividad();
            // The history row is outside the committed transaction: if Insert throws, the status
            // change stays in place and the exception propagates to anularActivitie.
            mvtoAct.datFechaCreacion = DateTime.Now;
            mvtoAct.cdempleado = codEmp;
            mvtoAct.estado = 7;
            mvtoAct.strResultado = "";
            // The link stores the detail id that was cancelled, the same kind of id
            // anularTodasLasActividades records for each updated row.
            mvtoAct.intFkIdModComProgramaActividad = idAct;
            MvtoActividadBll mvtoActid = new MvtoActividadBll();

            mvtoActid.Insert(mvtoAct);


            return true;


        }

        /// <summary>
        /// Cancels every open detail row of a header: idAct is matched against intIDActividad, the
        /// header id, and only rows in status '1' or '3' change. For example, if a header has
        /// details in statuses 1, 3 and 7, two rows become 7 and two history rows are written. If
        /// the header belongs to another gym, nothing matches and true is still returned.
        /// </summary>
        private static bool anularTodasLasActividades(int idAct, int cdgimnasio, int codEmp)
        {
            //actualiza las actividades del cliente consulta por el ID enviado

            using (AbstractEntityDataContext c = new AbstractEntityDataContext())
            {
                using (SqlConnection con = new SqlConnection(c.Connection.ConnectionString))
                {

                    con.Open();
                    SqlTransaction tran = con.BeginTransaction();
                    // OUTPUT inserted.intID returns one row for each detail the UPDATE changed,
                    // which is how the loop knows which ids to log.
                    string consulta = @"UPDATE gim_ModCom_Det SET intEstado = '7'
                                                OUTPUT inserted.intID    
                                                WHERE intIDActividad = @idAct AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) AND intEstado IN('1','3')";

                    SqlCommand cmd = new SqlCommand(consulta, con, tran);
                    cmd.Parameters.AddWithValue("@idAct", idAct);
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                    // The reader stays open for the whole loop and has to be closed before Commit,
                    // since a connection cannot run another command while a reader is open on it
                    // unless multiple active result sets are enabled.
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {

                        //actualiza el historial de la actividad

                        tbl_MvtoActividad mvtoAct = new tbl_MvtoActividad();
                        mvtoAct.datFechaCreacion = DateTime.Now;
                        mvtoAct.cdempleado = codEmp;
                        mvtoAct.estado = 7;
                        mvtoAct.strResultado = "";
                        // The id is read by column name through GetOrdinal, so it does not depend
                        // on the column's position in the OUTPUT clause.
                        mvtoAct.intFkIdModComProgramaActividad = reader.GetInt32(reader.GetOrdinal("intID"));

                        try
                        {
                            MvtoActividadBll mvtoActid = new MvtoActividadBll();

                            mvtoActid.Insert(mvtoAct);
                        }
                        catch (Exception ex)
                        {
                            // If any history insert fails, the whole UPDATE is rolled back, so no
                            // detail row stays at status 7 from this call, and the exception is
                            // rethrown.
                            tran.Rollback();
                            con.Close();
                            throw ex;
                        }
                    }
                    reader.Close();


                    // Commit runs only after every returned row has been logged; the finally block
                    // closes the connection on both success and failure.
                    try
                    {
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        con.Close();
                        throw ex;
                    }
                    finally
                    {
                        con.Close();
                    }
                    // True only means no exception occurred; it is returned even when no row was
                    // in status 1 or 3.
                    return true;
                }
            }

        }

        /// <summary>
        /// Picks a list source from the drop-down id. The comparisons are ordinal and
        /// case-sensitive, so "DDL_CLI_ESTADO" falls through to null just like an unknown id. A
        /// missing session and any exception also give null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> fillMasterDDL(string ddlId)
        {

            // Every branch below assigns result exactly once, and the single return at the end
            // hands it back.
            List<EKeyValue> result;
            try
            {
                ObjSession objSesion = new ObjSession();
                HttpContext httpContext = HttpContext.Current;
                objSesion = (ObjSession)httpContext.Session["Empleado"];
                if (objSesion == null)
                {
                    result = null;
                }
                else
                {
                    // The gym code is taken from the session so the lists are always limited to
                    // the employee's own gym.
                    int cdgimnasio = objSesion.cdgimnasio;
                    if (@"ddl_cli_responsable" == ddlId)
                    {
                        result = Empleado_Comercial_Actividades.listResponsables(cdgimnasio);
                    }
                    else
                    {
                        if (@"ddl_cli_estado" == ddlId)
                        {
                            result = Empleado_Comercial_Actividades.listEstados(cdgimnasio);
                        }
                        else
                        {
                            if (@"ddl_ea_estado" == ddlId)
                            {
                                result = Empleado_Comercial_Actividades.listEstadosModal(cdgimnasio);
                            }
                            else
                            {
                                if (@"ddl_cli_actividad" == ddlId)
                                {
                                    result = Empleado_Comercial_Actividades.listTipoActividad(cdgimnasio);
                                }
                                else
                                {
                                    // Ids not handled here return null rather than an empty list,
                                    // so the client has to check for null.
                                    result = null;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the list helpers is swallowed and reported to the client only
                // as a null result.
                result = null;
            }
            return result;
        }

        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> filterActivities(int idActividad)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return null;
            }
            // Only the session's gym is used, never a value from the request, when filtering
            // activities.
            int cdgimnasio = objSesion.cdgimnasio;


            return Empleado_Comercial_Actividades.filtrarActividades(idActividad,cdgimnasio);


        }
        [System.Web.Services.WebMethod]
        public static List<MvtoActividad> cargarHistorial(string Id)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return null;
            }
            // A null Id becomes 0; a non-numeric value makes Convert.ToInt32 throw a
            // FormatException, which is not handled here.
            int Id2 = Id != null ? Convert.ToInt32(Id) : 0;

            return Empleado_Comercial_Actividades.getMvtoActividad(Id2);

        }

        [System.Web.Services.WebMethod]
        public static bool saveActivities(seguimientoAct objSeguimiento)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return false;
            }
            int cdgimnasio = objSesion.cdgimnasio;


            return Empleado_Comercial_Actividades.saveActividades(objSeguimiento, cdgimnasio);
        }

        /// <summary>
        /// Lets the client check the session before it calls other methods; returns true when the
        /// "Empleado" entry is non-null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidateSession()
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> selectDetailActivities(string strIdAct)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return null;
            }
            int cdgimnasio = objSesion.cdgimnasio;


            // strIdAct is passed on as a string; any parsing it needs happens in DetalleActividad.
            return Empleado_Comercial_Actividades.DetalleActividad(strIdAct, cdgimnasio);


        }
        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> selectDetailActivitiesByType(int intidtipov)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return null;
            }
            int cdgimnasio = objSesion.cdgimnasio;


            return Empleado_Comercial_Actividades.filtrarActividadesPorTipoVenc(intidtipov, cdgimnasio);


        }


        [System.Web.Services.WebMethod]
        public static List<encabezadoActividades> selectHeaderActivities()
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return null;
            }
            int cdgimnasio = objSesion.cdgimnasio;

            // The headers are always those of the session's gym.
            return Empleado_Comercial_Actividades.selectEncabezadoActividades(cdgimnasio);


        }

        [System.Web.Services.WebMethod]
        public static bool anularActivitie(int idAct)
        {
            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return false;
            }
            int cdgimnasio = objSesion.cdgimnasio;
            // The employee code is passed so the history row records who performed the
            // cancellation.
            int codEmp = objSesion.codigoEmpleado;

            return Empleado_Comercial_Actividades.anularActividades(idAct, cdgimnasio, codEmp);


        }
        [System.Web.Services.WebMethod]
        public static bool inProcessAct(int idAct)
        {


            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return false;
            }
            int cdgimnasio = objSesion.cdgimnasio;



            // Returns false without a session; otherwise the result comes from ActividadEnProceso
            // for this gym.
            return Empleado_Comercial_Actividades.ActividadEnProceso(idAct, cdgimnasio);


        }

        [System.Web.Services.WebMethod]
        public static bool anularAllActivities(int idAct)
        {

            ObjSession objSesion = new ObjSession();
            HttpContext httpContext = HttpContext.Current;
            objSesion = (ObjSession)httpContext.Session["Empleado"];
            if (objSesion == null)
            {
                return false;
            }
            int cdgimnasio = objSesion.cdgimnasio;
            int codEmp = objSesion.codigoEmpleado;

            // idAct here is the header id, because anularTodasLasActividades filters on
            // intIDActividad.
            return Empleado_Comercial_Actividades.anularTodasLasActividades(idAct, cdgimnasio, codEmp);


        }



        /// <summary>
        /// The list helpers share one shape: build the matching BLL with cdgimnasio, fetch that
        /// gym's rows, and copy each row's code and display text into a new EKeyValue, keeping the
        /// BLL's order.
        /// </summary>
        private static List<EKeyValue> listSucursales(int cdgimnasio)
        {
            //Lista de Sucursales
            List<EKeyValue> list1 = new List<EKeyValue>();
            SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> result = sucursalesBll.listaSucursalesByGym(cdgimnasio);
            foreach (gim_sucursales current in result)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current.suc_intpkIdentificacion.ToString();
                eKeyValue.value = current.suc_strNombre;
                list1.Add(eKeyValue);
            }
            return list1;
        }

        private static List<EKeyValue> listSexos(int cdgimnasio)
        {

            //lista de sexos
            List<EKeyValue> list2 = new List<EKeyValue>();
            SexosBll sexosBll = new SexosBll(cdgimnasio);
            List<gim_sexos> result2 = sexosBll.listaSexos(cdgimnasio);
            foreach (gim_sexos current2 in result2)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current2.sex_codigo.ToString();
                eKeyValue.value = current2.sex_nombre;
                list2.Add(eKeyValue);
            }
            return list2;
        }

        private static List<EKeyValue> listHobbies(int cdgimnasio)
        {


            List<EKeyValue> list3 = new List<EKeyValue>();
            HobbiesBll hobbiesBll = new HobbiesBll(cdgimnasio);
            List<gim_hobbies> result3 = hobbiesBll.ListaHobiesByGym(cdgimnasio);
            foreach (gim_hobbies current3 in result3)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current3.hob_codigo.ToString();
                eKeyValue.value = current3.hob_nombre;
                list3.Add(eKeyValue);
            }
            return list3;
        }

        private static List<EKeyValue> listProfesion(int cdgimnasio)
        {

            List<EKeyValue> list4 = new List<EKeyValue>();
            ProfesionesBll profecionesBll = new ProfesionesBll(cdgimnasio);
            List<gim_profesiones> result4 = profecionesBll.listadoProfesionesByGym(cdgimnasio);
            foreach (gim_profesiones current4 in result4)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current4.pro_codigo.ToString();
                eKeyValue.value = current4.pro_descripc;
                list4.Add(eKeyValue);
            }
            return list4;
        }

        private static List<EKeyValue> listEmpresas(int cdgimnasio)
        {


            List<EKeyValue> list5 = new List<EKeyValue>();
            EmpresasClientesBll empresasClientesBll = new EmpresasClientesBll(cdgimnasio);
            List<gim_empresasclientes> result5 = empresasClientesBll.getEmpresasByGym(cdgimnasio);
            foreach (gim_empresasclientes current5 in result5)
            {
                EKeyValue eKeyValue = new EKeyValue();
                // The key uses RealNIT when it has a value and falls back to emprcli_strNit only
                // when RealNIT is null.
                eKeyValue.key = ((current5.RealNIT == null) ? current5.emprcli_strNit.ToString() : current5.RealNIT.ToString());
                eKeyValue.value = current5.emprcli_strNombre;
                list5.Add(eKeyValue);
            }
            return list5;
        }

        private static List<EKeyValue> listBarrios(int cdgimnasio)
        {

            List<EKeyValue> list6 = new List<EKeyValue>();
            BarriosBll barriosBll = new BarriosBll(cdgimnasio);
            List<gim_barrios> result6 = barriosBll.listadoBarriosByGym(cdgimnasio);
            foreach (gim_barrios current6 in result6)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current6.bar_codigo.ToString();
                eKeyValue.value = current6.bar_descripcion;
                list6.Add(eKeyValue);
            }
            return list6;
        }

        private static List<EKeyValue> listObjetivos(int cdgimnasio)
        {

            List<EKeyValue> list7 = new List<EKeyValue>();
            ObjetivosBll objetivosBll = new ObjetivosBll(cdgimnasio);
            List<tblObjetivos> result7 = objetivosBll.listadoObjetivosByGym(cdgimnasio);
            foreach (tblObjetivos current7 in result7)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current7.intPkObjetivo.ToString();
                eKeyValue.value = current7.strDescripcion;
                list7.Add(eKeyValue);
            }
            return list7;
        }

        private static List<EKeyValue> listReferidos(int cdgimnasio)
        {

            List<EKeyValue> list8 = new List<EKeyValue>();
            ClientesBll clientesBll = new ClientesBll(cdgimnasio);
            // The key is the client's identification number and the value the names from
            // vw_ListaClientesModCom.
            List<vw_ListaClientesModCom> result8 = clientesBll.GetClientesByGymvW(cdgimnasio);
            foreach (vw_ListaClientesModCom current8 in result8)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current8.cli_identifi.ToString();
                eKeyValue.value = current8.strNombres;
                list8.Add(eKeyValue);
            }
            return list8;
        }

        private static List<EKeyValue> listNHijosDesde(int cdgimnasio)
        {

            List<EKeyValue> list9 = new List<EKeyValue>();
            // Produces 21 entries, 0 through 20, with the same text as key and value.
            for (int i = 0; i <= 20; i++)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = i.ToString();
                eKeyValue.value = i.ToString();
                list9.Add(eKeyValue);
            }
            return list9;
        }

        private static List<EKeyValue> listNHijosHasta(int cdgimnasio)
        {

            List<EKeyValue> list10 = new List<EKeyValue>();
            // The same 0 to 20 range as listNHijosDesde, so the from and to lists offer identical
            // choices.
            for (int i = 0; i <= 20; i++)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = i.ToString();
                eKeyValue.value = i.ToString();
                list10.Add(eKeyValue);
            }
            return list10;
        }

        private static List<EKeyValue> listDia(int cdgimnasio)
        {

            List<EKeyValue> list11 = new List<EKeyValue>();
            // Produces 31 entries, 1 through 31, whatever the month.
            for (int i = 1; i <= 31; i++)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = i.ToString();
                eKeyValue.value = i.ToString();
                list11.Add(eKeyValue);
            }
            return list11;
        }

        private static List<EKeyValue> listAnio(int cdgimnasio)
        {

            List<EKeyValue> list12 = new List<EKeyValue>();
            // Produces 101 entries, oldest first, from 100 years before the current year up to and
            // including the current year.
            for (int i = DateTime.Now.Year - 100; i <= DateTime.Now.Year; i++)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = i.ToString();
                eKeyValue.value = i.ToString();
                list12.Add(eKeyValue);
            }
            return list12;
        }

        private static List<EKeyValue> listEps(int cdgimnasio)
        {

            List<EKeyValue> list13 = new List<EKeyValue>();
            EPSBll ePSBll = new EPSBll(cdgimnasio);
            List<gim_eps> result9 = ePSBll.listadoEPSByGym(cdgimnasio);
            foreach (gim_eps current9 in result9)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current9.eps_codigo.ToString();
                eKeyValue.value = current9.eps_nombre;
                list13.Add(eKeyValue);
            }
            return list13;
        }

        private static List<EKeyValue> listGrupo(int cdgimnasio)
        {

            List<EKeyValue> list14 = new List<EKeyValue>();
            GruposBll gruposBll = new GruposBll(cdgimnasio);
            List<gim_grupos> result10 = gruposBll.ListaGruposByGym(cdgimnasio);
            foreach (gim_grupos current10 in result10)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current10.gim_codigo_grupo.ToString();
                eKeyValue.value = current10.gim_descripcion_grupo;
                list14.Add(eKeyValue);
            }
            return list14;
        }

        private static List<EKeyValue> listSubGrupo(int cdgimnasio)
        {

            List<EKeyValue> list15 = new List<EKeyValue>();
            SubgruposBll subgruposBll = new SubgruposBll(cdgimnasio);
            List<gim_subgrupos> result11 = subgruposBll.ListaSubGruposByGym(cdgimnasio);
            foreach (gim_subgrupos current11 in result11)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current11.subg_intcodigo.ToString();
                eKeyValue.value = current11.subg_charnombre;
                list15.Add(eKeyValue);
            }
            return list15;
        }

        private static List<EKeyValue> listCampanias(int cdgimnasio)
        {

            List<EKeyValue> list16 = new List<EKeyValue>();
            ModCom_campanaBll modCom_campanaBll = new ModCom_campanaBll(cdgimnasio);
            List<gim_ModCom_campana> result12 = modCom_campanaBll.GetByListaCampanas(cdgimnasio);
            foreach (gim_ModCom_campana current12 in result12)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current12.intID.ToString();
                eKeyValue.value = current12.campana_descripcion;
                list16.Add(eKeyValue);
            }
            return list16;
        }

        private static List<EKeyValue> listPrioridad(int cdgimnasio)
        {

            List<EKeyValue> list17 = new List<EKeyValue>();
            ModComPrioridadesBll modComPrioridadesBll = new ModComPrioridadesBll(cdgimnasio);
            List<gim_ModCom_prioridades> result13 = modComPrioridadesBll.GetPrioridadesByGym(cdgimnasio);
            foreach (gim_ModCom_prioridades current13 in result13)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current13.ModCom_prio_codigo.ToString();
                eKeyValue.value = current13.ModCom_prio_descripcion;
                list17.Add(eKeyValue);
            }
            return list17;
        }

        private static List<EKeyValue> listPlantillas(int cdgimnasio)
        {

            List<EKeyValue> list18 = new List<EKeyValue>();
            ModComPlantillasMsgBll modComPlantillasMsgBll = new ModComPlantillasMsgBll(cdgimnasio);
            List<gim_ModCom_plantillasMsg> result14 = modComPlantillasMsgBll.GetPlantillasMsgByGym(cdgimnasio);
            foreach (gim_ModCom_plantillasMsg current14 in result14)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current14.ModCom_plant_codigo.ToString();
                eKeyValue.value = current14.ModCom_plant_descripcion;
                list18.Add(eKeyValue);
            }
            return list18;
        }

        /// <summary>
        /// Same conversion as listPlantillas, but the BLL query also receives idAct, so the
        /// templates are narrowed by that id as well as by gym.
        /// </summary>
        private static List<EKeyValue> listPlantillasById(int idAct, int cdgimnasio)
        {


            List<EKeyValue> list18 = new List<EKeyValue>();
            ModComPlantillasMsgBll modComPlantillasMsgBll = new ModComPlantillasMsgBll(cdgimnasio);
            List<gim_ModCom_plantillasMsg> result18 = modComPlantillasMsgBll.GetPlantillasMsgByIdAndGym(idAct, cdgimnasio);
            foreach (gim_ModCom_plantillasMsg current18 in result18)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current18.ModCom_plant_codigo.ToString();
                eKeyValue.value = current18.ModCom_plant_descripcion;
                list18.Add(eKeyValue);
            }
            return list18;
        }

        /// <summary>
        /// Keys are com_numero and values com_descripcion, taken from the gym's como-supo rows in
        /// the order the BLL returned them.
        /// </summary>
        private static List<EKeyValue> listComoSupo(int cdgimnasio)
        {

            List<EKeyValue> list19 = new List<EKeyValue>();
            ComoSupoBll comoSupoBll = new ComoSupoBll(cdgimnasio);
            List<gim_como_supo> result15 = comoSupoBll.listadoComoSupoByGym(cdgimnasio);
            foreach (gim_como_supo current15 in result15)
            {
                EKeyValue eKeyValue = new EKeyValue();
                eKeyValue.key = current15.com_numero.ToString();
                eKeyValue.value = current15.com_descripcion;
                list19.Add(eKeyValue);
            }
            return list19;
        }
    }
}
