/*
 * Static helpers and page web methods that back a plan freeze and plan transfer screen. The web
 * methods read the employee's session object stored under "Empleado" to get the gym code and
 * branch, then call business-layer classes for plans, customers, freezes and recurring charges.
 * Each call is independent: there is no instance or shared static state, and every query is scoped
 * by the session's gym code. Results go back as JSON text, booleans or lists; business rule
 * violations are raised as exceptions with user-facing Spanish messages.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;

    using System.Web;
    using System.Web.Services;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using global::NorriVo.Core.Session;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Helpers;
    using global::NorriVo.Core;

    #endregion using

    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Runs the stored procedure spFacturas_Est_Esp for one gym and returns its first result
        /// set as a DataTable, borrowing only the connection string from the gym's data context.
        /// </summary>
        public static DataTable ConsultaAccionesCong(string strTipoAccionUpd,
            int cdgimnasio,
            int plusu_fkdia_codigo,
            DateTime plusu_fecha_inicio,
            DateTime plusu_fecha_vcto)
        {
            using (var dataContext = new AbstractEntityDataContext(cdgimnasio))
            {
                // The LINQ context is used only to resolve the gym-specific connection string; the
                // query itself runs over a separate plain SqlConnection.
                var cnx = ((System.Data.Linq.DataContext)dataContext).Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection objConnection = new System.Data.SqlClient.SqlConnection(cnx))
                {
                    using (System.Data.SqlClient.SqlCommand cmddt = new System.Data.SqlClient.SqlCommand("[spFacturas_Est_Esp]", objConnection))
                    {
                        cmddt.CommandType = System.Data.CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run with no time limit, so a slow
                        // query blocks the request instead of failing.
                        cmddt.CommandTimeout = 0;
                        cmddt.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);
                        // Dates are sent as "yyyy/MM/dd" text rather than DateTime values, so the
                        // procedure receives date-only strings with the time part dropped.
                        cmddt.Parameters.AddWithValue("@plusu_fecha_inicio", plusu_fecha_inicio.ToString("yyyy/MM/dd"));
                        cmddt.Parameters.AddWithValue("@plusu_fecha_vcto", plusu_fecha_vcto.ToString("yyyy/MM/dd"));
                        cmddt.Parameters.AddWithValue("@plusu_fkdia_codigo", 0);
                        cmddt.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        DataTable dtbl = new DataTable("XD");
                        using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmddt))
                        {
                            // Fill opens the still-closed connection by itself and loads every row
                            // before the table is returned.
                            da.Fill(dtbl);
                            objConnection.Close();
                            return dtbl;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Computes a proposed expiry date from a plan and a start date, scaled by how many units
        /// were sold. If the plan id is 0 or negative, no plan is read and the current date and
        /// time are returned. If the plan type or its sub-mode matches none of the branches below,
        /// the current date and time are also returned.
        /// </summary>
        public static DateTime FechasFinAsign(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvend)
        {
            gim_dian infoempresa = new gim_dian();
            string cedula = Convert.ToString(getidentificacion);
            int _fkplan = Convert.ToInt32(getidplan);
            int plan = 0;
            string tipoPlan = string.Empty;
            string tipoMnsualidad = string.Empty;
            int duracionPlan = 0;
            int vigenciaTiquetera = 0;
            bool esquemapuntos = false;
            int cantidadpuntos = 0;
            int cantidadTiquetes = 0;
            string cadena = string.Empty;

            PlanesBll _planesbll = new PlanesBll(cdgimnasio);
            gim_planes objplan = new gim_planes();
            PlanesUsuarioBll _planesU = new PlanesUsuarioBll(cdgimnasio);

            plan = _fkplan;

            DateTime fechaVctoProp = DateTime.Now;
            DateTime datefechaauxiliar = DateTime.Now;
            DateTime fechaIniUltvct = DateTime.Now;
            // Convert.ToDateTime parses the start date with the server culture, so a malformed or
            // differently ordered string throws here.
            DateTime dtfechainicio = Convert.ToDateTime(getfechainicio);

            DateTime fechaisncPropvcto = DateTime.Now;
            DateTime fecha_inicio = dtfechainicio;
            if (plan > 0)
            {
                objplan = _planesbll.GetPlanByIdPlan(plan, cdgimnasio);
                if (objplan != null)
                {
                    tipoPlan = objplan.pla_tipo;
                    tipoMnsualidad = objplan.pla_tipoMensualidad;
                    // Each numeric plan field is converted through its text form, so empty text
                    // becomes 0 (or false for the points flag) instead of throwing.
                    duracionPlan = objplan.pla_cantidad.ToString() == null ? 0 : objplan.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(objplan.pla_cantidad.ToString());
                    vigenciaTiquetera = objplan.pla_vigencia.ToString() == null ? 0 : objplan.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(objplan.pla_vigencia.ToString());
                    esquemapuntos = objplan.pla_boolesquemapuntos.ToString() == null ? false : objplan.pla_boolesquemapuntos.ToString() == "" ? false : Convert.ToBoolean(objplan.pla_boolesquemapuntos.ToString());
                    cantidadpuntos = objplan.pla_intpuntos.ToString() == null ? 0 : objplan.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(objplan.pla_intpuntos.ToString());

                    cantidadTiquetes = objplan.pla_can_tiq_spi.ToString() == null ? 0 : objplan.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(objplan.pla_can_tiq_spi.ToString());

                    int diasProrroga = 0;

                    // Total length is the plan quantity times the units sold, e.g. a 30-day plan
                    // sold twice gives 60.
                    diasProrroga = duracionPlan * cantidadvend;
                    if (tipoPlan != string.Empty)
                    {
                        if (tipoPlan.Trim() == "M")
                        {
                            if (tipoMnsualidad.Trim() == "D")
                            {
                                //Menos 1 Por que si te hacen el plan hoy es porque entran hoy y duras hoy y el dia de hoy no cuenta en la duración
                                fechaisncPropvcto = fecha_inicio.AddDays(diasProrroga - 1);
                                // Example: quantity 10, one unit, start on the 1st gives
                                // AddDays(9), so the plan expires on the 10th and covers ten days
                                // including the start day.
                                diasProrroga = (fechaisncPropvcto - fecha_inicio).Days;
                            }
                            if (tipoMnsualidad.Trim() == "M")
                            {
                                // In monthly mode the product counts months, e.g. start on 15
                                // January with 1×3 gives 15 April, with no day subtracted.
                                fechaisncPropvcto = fecha_inicio.AddMonths(diasProrroga);
                                diasProrroga = (fechaisncPropvcto - fecha_inicio).Days;
                            }

                        }
                        else if (tipoPlan.Trim() == "T")
                        {
                            // Ticket books use their validity period, not pla_cantidad, and the
                            // by-days flag takes precedence when both flags are set.
                            bool bolXdias = Convert.ToBoolean((objplan.pla_tiquetera_dias == null ? false : objplan.pla_tiquetera_dias));
                            bool bolXmes = Convert.ToBoolean((objplan.pla_tiquetera_mes == null ? false : objplan.pla_tiquetera_mes));
                            diasProrroga = vigenciaTiquetera * cantidadvend;
                            if (bolXdias)
                            {
                                //Menos 1 Por que si te hacen el plan hoy es porque entran hoy y duras hoy y el dia de hoy no cuenta en la duración
                                fechaisncPropvcto = fecha_inicio.AddDays(diasProrroga - 1);
                                diasProrroga = (fechaisncPropvcto - fecha_inicio).Days;
                            }
                            else if (bolXmes)
                            {
                                fechaisncPropvcto = fecha_inicio.AddMonths(diasProrroga);
                                diasProrroga = (fechaisncPropvcto - fecha_inicio).Days;
                            }
                        }
                    }
                    else
                    {
                        // An empty plan type is reported the same way as a missing plan.
                        throw new Exception("El plan no existe");
                    }
                }
                else
                {
                    throw new Exception("El plan no existe");
                }
            }
            return fechaisncPropvcto;
        }
        /// <summary>
        /// Checks whether another freeze may be recorded on an invoice. It returns true while the
        /// invoice's freeze count is below the plan's configured maximum, and throws otherwise.
        /// </summary>
        private static bool ConsultadeCongelaciones(int cdgimnasio, string getidplan, string getidentificacion, int factura, int sucursal)
        {
            bool Consultacongelavigente = false;

            string cedula = Convert.ToString(getidentificacion);
            int _fkplan = Convert.ToInt32(getidplan);
            int plan = 0;
            gim_dian infoempresa = new gim_dian();

            PlanesBll _planesbll = new PlanesBll(cdgimnasio);
            gim_planes objplan = new gim_planes();
            PlanesUsuarioEspecialBll _planesUEbll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales _motmov = new gim_planes_usuario_especiales();


            // The customer's last special plan is used only as a fallback when no plan id greater
            // than 0 is passed; with neither, plan stays 0.
            _motmov = _planesUEbll.GetUltimoPlanDelCliente(cedula, cdgimnasio);
            if (_fkplan > 0)
            {
                plan = _fkplan;
            }
            else
            {
                if (_motmov != null)
                {
                    plan = Convert.ToInt32(_motmov.plusu_codigo_plan);
                }
            }
            objplan = _planesbll.GetPlanByIdPlan(plan, cdgimnasio);

            // If the configured maximum converts to 0, every request fails, because any count,
            // including 0, is at least 0.
            int vecescongela = Convert.ToInt32(objplan.pla_nummax_congela);

            CongelacionesBLL objcongelabll = new CongelacionesBLL();

            var objlstcongela = new List<gim_con_fac_esp>();
            objlstcongela = objcongelabll.ListaDeCongelacionesEsp(factura, cdgimnasio);
            int existentes = 0;
            // Counts the freezes already recorded for this invoice.
            foreach (var item in objlstcongela)
            {
                existentes++;
            }
            // Example: maximum 2 with one existing freeze passes; with two it throws. The false
            // assigned here is overwritten by the true below.
            if (existentes < vecescongela) { //false indica que es no a congelado 
                Consultacongelavigente = false;
            }else
            {
                Consultacongelavigente = false;
                throw new Exception("No se puede congelar. Se superó el número de congelaciones configuradas en el plan");
            }
            Consultacongelavigente = true;
            return Consultacongelavigente;
        }

        /// <summary>
        /// Returns the freeze history of an invoice in the session's gym and branch, serialized
        /// with Newtonsoft.Json; a missing session raises "DeadSession".
        /// </summary>
        [WebMethod]
        public static string ConsultaHisticoCongelacion(int factura)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(HistoricoCongelacion(ObjSession.cdgimnasio, factura, ObjSession.IdSucursal));
        }
        private static DataTable HistoricoCongelacion(int cdgimnasio, int factura, int intsucursal)
        {
            DataTable dtbusqueda = new DataTable("XD");
            CongelacionesBLL objCongelacionBll = new CongelacionesBLL();
            dtbusqueda = objCongelacionBll.ConsultaHistoricoCongelacionEsp(cdgimnasio, factura, intsucursal);
            return dtbusqueda;
        }


        /// <summary>
        /// Decides whether a plan may be transferred, given how many transfers the customer has
        /// already made. A missing plan or an unset permission flag throws, a false flag returns
        /// false, and an allowed plan with no configured limit also throws.
        /// </summary>
        [WebMethod]
        public static bool ValidarPlan(int cdplanes, int cantidadcambio)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }
            PlanesBll planBLL = new PlanesBll(ObjSession.cdgimnasio);
            gim_planes infoPlan = new gim_planes();
            infoPlan = planBLL.GetPlanByIdPlan(cdplanes, ObjSession.cdgimnasio);
            if (infoPlan == null)
            {
                throw new Exception("No está permitido realizar el traslado de plan");
            }
            if (!infoPlan.allowMovePlan.HasValue)
            {
                throw new Exception("No está permitido realizar el traslado de plan");
            }
            else if (Convert.ToBoolean(infoPlan.allowMovePlan))
            {
                if (!infoPlan.numberOfAllowedMoves.HasValue)
                {
                    throw new Exception("No está permitido realizar el traslado de plan");
                }
                else if (cantidadcambio >= (infoPlan.numberOfAllowedMoves ?? 0))
                {
                    throw new Exception("El cliente ya superó el número de veces permitido para realizar traslado de plan");
                }
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Looks up customers for courtesies by the trimmed id and returns one anonymous object per
        /// row with its identification, name and trade name. Unlike the other web methods, it does
        /// not check for a missing session before using it.
        /// </summary>
        [WebMethod]
        public static List<object> ConsultarClientes(string id)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            ClientesBll objClientesBLL = new ClientesBll(ObjSession.cdgimnasio);
            DataTable objClientes = objClientesBLL.consultarClientesParaCortesias(ObjSession.cdgimnasio, id.Trim());
            List<object> objClienteslst = new List<object>();

            foreach (DataRow item in objClientes.Rows)
            {
                objClienteslst.Add(new
                {
                    identificacion = item["cli_identifi"].ToString(),
                    nombre = item["nombre_cliente"].ToString(),
                    comercial = item["cli_comercial"].ToString(),
                });
            }
            return objClienteslst;

        }

        /// <summary>
        /// Returns the customers matching the id together with their current plan; the session
        /// check precedes the lookup.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClienteGen> CargarClientesNuevos(string id)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaClientesNuevos(ObjSession.cdgimnasio, id);

        }
        /// <summary>
        /// Maps rows from ConsultarClienteGruposSpVigente into ClienteGen objects. An empty result
        /// returns null, not an empty list, so callers must handle null.
        /// </summary>
        private static List<ClienteGen> listaClientesNuevos(int cdgimnasio, string cc)
        {
            List<ClienteGen> listclientesgen = new List<ClienteGen>();
            ClientesBll _clienteBLL = new ClientesBll(cdgimnasio);
            DataTable dtbusqueda = new DataTable("XD");
            dtbusqueda = _clienteBLL.ConsultarClienteGruposSpVigente(cc.Trim(), cdgimnasio);
            if (dtbusqueda.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow row in dtbusqueda.Rows)
            {
                ClienteGen clientegenric = new ClienteGen();
                clientegenric.identificacion = row["identificacion"].ToString();
                clientegenric.nombre = row["nombre_cliente"].ToString();
                clientegenric.planvigente = row["Planvigente"].ToString();
                listclientesgen.Add(clientegenric);
            }

            return listclientesgen;
        }




        /// <summary>
        /// Reports whether the customer has an active recurring charge for the plan and, when
        /// cancelar is true, deletes it instead.
        /// </summary>
        [WebMethod]
        public static bool ConsultatCobrorecurrenteClient(string identificacion, bool cancelar, int cdplan)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            PEL_CobrosRecurrentesBll objCobrosRecurrentesBll = new PEL_CobrosRecurrentesBll(ObjSession.cdgimnasio);
            PEL_CobrosRecurrentes objCobroRecurrentes = objCobrosRecurrentesBll.GetCobroRecurrenteActivoPlan(identificacion, ObjSession.cdgimnasio,cdplan);
            // No record, or a record without an identification, counts as no active recurring
            // charge.
            if (objCobroRecurrentes == null)
            {
                return false;
            }
            else
            {
                if (objCobroRecurrentes.cr_strIdentificacion == null)
                {
                    return false;
                }
                else if (objCobroRecurrentes != null && !cancelar)
                {
                    // With cancelar false, finding a charge is the whole answer and nothing is
                    // changed.
                    return true;
                }
                else if (cancelar)
                {
                    // Deletion is recorded with the reason "Traslado de Plan" and the session's
                    // branch and gym, and the method returns whatever DeleteCobroRecurrente
                    // reports.
                    return objCobrosRecurrentesBll.DeleteCobroRecurrente(identificacion, cdplan, ObjSession.IdSucursal, ObjSession.cdgimnasio, "Traslado de Plan", objCobroRecurrentes.cr_Id, 0);
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
