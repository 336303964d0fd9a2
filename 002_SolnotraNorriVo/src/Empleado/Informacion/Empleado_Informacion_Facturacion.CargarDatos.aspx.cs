/*
 * Static page methods answer the page's client-side calls for the employee billing screen,
 * returning lists and strings that are serialized back to the browser. Each public method reads
 * the employee session object stored under "Empleado" and takes the gym code, branch id, user
 * identification or gym code on the SOAP service from it. The work is then passed to
 * business-layer classes, the SOAP client or other helpers of this partial class. When the session
 * is missing, a method either throws "DeadSession", returns null or returns false. Private helpers
 * build the company header shown on an invoice and read freeze history.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {

        /// <summary>
        /// Runs the stored procedure [spFacturas_Est] with the action type, date range, resolution
        /// code and gym code, and returns its first result set as a DataTable.
        /// </summary>
        public static DataTable ConsultaAccionesCong(string strTipoAccionUpd, int cdgimnasio, int plusu_fkdia_codigo, DateTime plusu_fecha_inicio, DateTime plusu_fecha_vcto)
        {
            try
            {
                AbstractEntityDataContext contextoBd = new AbstractEntityDataContext();
                String cnnn = contextoBd.Connection.ConnectionString;
                SqlConnection conn = new SqlConnection(cnnn);
                SqlCommand cmd = new SqlCommand("[spFacturas_Est]", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 means ADO.NET waits without limit, so a slow procedure
                // blocks the web request instead of failing.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);
                // Both dates are sent as "yyyy/MM/dd" strings rather than DateTime values, so the
                // procedure receives text such as "2024/03/05" and any time part is dropped.
                cmd.Parameters.AddWithValue("@plusu_fecha_inicio", plusu_fecha_inicio.ToString("yyyy/MM/dd"));
                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", plusu_fecha_vcto.ToString("yyyy/MM/dd"));
                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", plusu_fkdia_codigo);
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                DataTable 	dataTable = new DataTable("XD");
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // SqlDataAdapter.Fill opens the connection when it is closed and closes it again
                // afterwards, so no explicit Open call comes first.
                adapter.Fill(dataTable);
                conn.Close();
                return dataTable;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Builds a one-item list that holds the company header for an invoice: name, NIT, phone,
        /// address, numbering range, tax regime, seller and location. It throws when no billing
        /// resolution is returned by dian(), so callers get no header without one.
        /// </summary>
        private static List<DatosparaFact> ListaDatosEmpresa()
        {
            try
            {

               
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                gim_dian gImresol = new gim_dian();
                gImresol = dian();
                if (gImresol is null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                List<DatosparaFact> lDatosparaFact = new List<DatosparaFact>();
                GimnasioBll gymBll = new GimnasioBll();
                gim_gimnasio gym = new gim_gimnasio();
                // Phone and address come from the gym record looked up by the session's gym code,
                // while name and NIT come straight from the session.
                gym = gymBll.GetGymById(session.cdgimnasio);
                DatosparaFact datosparaFact = new DatosparaFact();

                datosparaFact.EMPRESA = session.NombreGimnasio;
                // The timestamp uses DateTime.Now.ToString(), so its format follows the server's
                // current culture.
                datosparaFact.fechaAct = DateTime.Now.ToString();
                datosparaFact.NIT = session.NitGimnasio;
                datosparaFact.TELEFONO = gym.gim_telefono;
                datosparaFact.DIRECCION = gym.gim_direccion;
                if (gImresol is null)
                {
                    datosparaFact.RANGO = ""; 
                    datosparaFact.REGIMEN = ""; 
                }
                else
                {
                    // Formats the resolution's numbering range, with a null bound shown as 0. For
                    // example, bounds 1 and 5000 give "(Inf. 1 - Sup. 5000)", and a null upper
                    // bound gives "(Inf. 1 - Sup. 0)".
                    datosparaFact.RANGO = "(Inf. " + (gImresol.dia_desde_numero == null ? "0" : gImresol.dia_desde_numero.ToString()) + " - Sup. " + (gImresol.dia_hasta_numero == null ? "0" : gImresol.dia_hasta_numero.ToString()) + ")";
                }

                // A null regime on the resolution falls back to the literal "REGIMEN COMÚN";
                // otherwise the stored text is used as is.
                datosparaFact.REGIMEN = gImresol.dia_regimen == null ? "REGIMEN COMÚN" : gImresol.dia_regimen;

                datosparaFact.vendedor = session.NombreUsuario;

                CiudadesBll ciuBLL = new CiudadesBll();
                gim_ciudades ciu = new gim_ciudades();
                ciu = ciuBLL.GetCiudadBySucursal(session.IdSucursal, session.cdgimnasio);

                DepartamentosBll depBLL = new DepartamentosBll();
                gim_departamentos dep = new gim_departamentos();
                dep = depBLL.getDepartamentoBySucursal(session.IdSucursal, session.cdgimnasio);

                // The location reads "city - department" only when both lookups for the session
                // branch return a record; if either one is null, it is the fixed text "Colombia".
                if ((ciu != null) && (dep != null))
                {
                    datosparaFact.UBICACION = ciu.ciu_nombre + " - " + dep.dep_nombre;
                }
                else
                {
                    datosparaFact.UBICACION = "Colombia";
                }


                lDatosparaFact.Add(datosparaFact);
                return lDatosparaFact;

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the freeze history for one invoice of the given gym, as produced by
        /// CongelacionesBLL. The empty table created first is replaced by the result.
        /// </summary>
        private static DataTable HistoricoCongelacion(int cdgimnasio, int factura)
        {
            try
            {
                DataTable dataTable = new DataTable("XD");

                CongelacionesBLL congelacionesBLL = new CongelacionesBLL(cdgimnasio);
                dataTable = congelacionesBLL.ConsultaHistoricoCongelacion(cdgimnasio, factura);

                return dataTable;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the invoice list for the session's gym. Every exception, including the
        /// "DeadSession" thrown here, is caught and turned into a null result, so the client cannot
        /// tell a lost session from any other failure.
        /// </summary>
        [WebMethod]
        public static List<FacturaComp> cargarFacturas()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listFacturasComp(session.cdgimnasio);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Lets the client check whether an employee session still exists: true when the "Empleado"
        /// entry is present, false when it is missing or reading it throws.
        /// </summary>
        [WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                { return false; }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Filters invoices by criteria that arrive as a JSON string. The string is deserialized
        /// into a dynamic Json.NET object and handed on together with the gym code and the branch
        /// id.
        /// </summary>
        [WebMethod]
        public static List<FacturaComp> cargarFacturasFecha(string dato)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                dynamic json = JsonConvert.DeserializeObject(dato);
                return listFacturasFecha(session.cdgimnasio, json, session.IdSucursal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Lists the permission rows on the SOAP service for the given identification within the
        /// session's gym code on that service. It returns null, rather than an empty list, when
        /// there is no session.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(int id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                List<PermissionDetail> listPermissionDetail = new List<PermissionDetail>();
                wsMelleTiaSoapClient wsMi = new wsMelleTiaSoapClient();
                DataTable dt = wsMi.ConsultarPermisos(0, "ListarPorIdentification", id.ToString(), session.cdgimnasio_MSW);
                foreach (DataRow r in dt.Rows)
                {
                    PermissionDetail perDet = new PermissionDetail();
                    // Columns are read by position: 0 detail id, 1 role id, 2 permission id, 3
                    // active flag. Convert.ToBoolean on the text accepts only "True" or "False"
                    // (any case), so any other value throws.
                    perDet.idPermissionDetail = Convert.ToInt32(r[0].ToString());
                    perDet.idRoll = Convert.ToInt32(r[1].ToString());
                    perDet.idPermission = Convert.ToInt32(r[2].ToString());
                    perDet.activo = Convert.ToBoolean(r[3].ToString());
                    listPermissionDetail.Add(perDet);
                }
                return listPermissionDetail;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the logged-in user's identification, or null when there is no session.
        /// </summary>
        [WebMethod]
        public static string GetUserIdFromSession()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                return session.IdentificacionUsuario;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Looks up clients by the given identification text within the session's gym; there is no
        /// session when "DeadSession" is thrown.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listaClientesGen(session.cdgimnasio, cc);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the branches for the session's gym, passing the current branch id to the helper
        /// as well.
        /// </summary>
        [WebMethod]
        public static List<Sucursal> cargarSucursales()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listaSucursales(session.cdgimnasio, session.IdSucursal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the plans of the session's gym.
        /// </summary>
        [WebMethod]
        public static List<Planes> cargarPlanes()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listaPlanes(session.cdgimnasio);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the products for the session's gym and branch.
        /// </summary>
        [WebMethod]
        public static List<Productos> cargarProductos()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listaProductos(session.cdgimnasio, session.IdSucursal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Builds the per-branch price grid used to edit a plan. Rows for every branch come from
        /// ListaValorSucursalPlanes, and the rows where plan id is configured are filled in. Any
        /// exception returns null, as does a missing session.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.BLL.SucursalesBll.listValoresPlan> cargarEditarValoresPlanes(int id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                global::NorriVo.Core.BLL.SucursalesBll sucBLL = new global::NorriVo.Core.BLL.SucursalesBll();
                List<global::NorriVo.Core.BLL.SucursalesBll.listValoresPlan> lSucurValores = sucBLL.ListaValorSucursalPlanes(session.cdgimnasio);
                List<gim_planes_sucursal_ingreso> lIngresos = sucBLL.ListaPlanesIngresoPorPlan(session.cdgimnasio, id);
                List<gim_planes_sucursal> lSucur = sucBLL.listaPlanesSucursal(session.cdgimnasio, id);
                // Four lookups feed the loop: the value rows to return, the entry rules between
                // branches for this plan, the plan's own per-branch settings and all branches of
                // the gym.
                List<gim_sucursales> lsucursales = sucBLL.listaSucursalesByGym(session.cdgimnasio);
                foreach (var lSucurValor in lSucurValores)
                {
                    // A branch that has a setting for this plan is marked as selected and takes
                    // its price and its online and new-client sale flags. A null price becomes 0
                    // and null flags become false; branches without a setting keep the values they
                    // came with.
                    var sucinfo = lSucur.Find(x => x.plansuc_intpkSucursal == lSucurValor.idSucursal);
                    if (sucinfo != null)
                    {
                        lSucurValor.seleccion = true;
                        lSucurValor.valor = sucinfo.plansuc_floValor ?? 0;
                        lSucurValor.ventaOnLine = sucinfo.plansuc_ventaonline ?? false;
                        lSucurValor.ventaNuevos = sucinfo.plansuc_ventanuevosclientes ?? false;
                    }
                    foreach (var lSuc in lsucursales)
                    {
                        // Appends one "True<code>" or "False<code>" token per gym branch,
                        // separated by commas. For example, if the string starts empty and there
                        // are branches "1" and "2" with only the rule "sold at this branch, enters
                        // branch 2", the result is "False1,True2".
                        if (lSucurValor.datosSucursales.Length > 0) { lSucurValor.datosSucursales = lSucurValor.datosSucursales + ","; }
                        // int.Parse on the branch code throws on a non-numeric code, and the outer
                        // catch then makes the whole method return null.
                        if (lIngresos.Exists(x => x.sucing_intfkSucursalVender == lSucurValor.idSucursal && x.sucing_intfkSucursalEntrar == int.Parse(lSuc.suc_strCodigo)))
                        {
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "True" + lSuc.suc_strCodigo;
                        }
                        else
                        {
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "False" + lSuc.suc_strCodigo;
                        }
                    }
                }
                return lSucurValores;
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Returns one plan as a single pipe-delimited string. The string is empty when the plan is
        /// not found, null without a session, and "Error," followed by the message on failure.
        /// </summary>
        [WebMethod]
        public static string cargarEditarPlanes(int id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                string prodBll = "";
                PlanesBll planBLL = new PlanesBll();
                gim_planes plan = planBLL.GetPlanByIdPlan(id, session.cdgimnasio);
                if (plan != null)
                {

                    // A null nullable date prints as "", so it stays empty; otherwise it is
                    // re-parsed and shown as a short date in the server culture.
                    var sVctoPlan = plan.pla_fecha_fin_venta.ToString() == "" ? "" : DateTime.Parse(plan.pla_fecha_fin_venta.ToString()).ToShortDateString();
                    var sVctoVctvigencia = plan.pla_fecha_vcto.ToString() == "" ? "" : DateTime.Parse(plan.pla_fecha_vcto.ToString()).ToShortDateString();
                    // Fields are positional, so inserting, removing or reordering any of them
                    // shifts every later index for a reader that splits on "|". Values are
                    // concatenated with their default ToString, so nulls become empty fields and
                    // booleans become "True" or "False".
                    prodBll =
                    plan.cdplan + "|" + plan.cdgimnasio + "|" + plan.pla_codigo + "|" + plan.pla_descripc + "|" +
                    plan.pla_tipo + "|" + plan.pla_cantidad + "|" + plan.pla_vigencia + "|" + plan.pla_valor + "|" +
                    plan.pla_desde_hora + "|" + plan.pla_hasta_hora + "|" + plan.pla_domingo + "|" + plan.pla_lunes + "|" +
                    plan.pla_martes + "|" + plan.pla_miercoles + "|" + plan.pla_jueves + "|" + plan.pla_viernes + "|" +
                    plan.pla_sabado + "|" + plan.pla_festivo + "|" + plan.pla_sucursal + "|" + plan.pla_adicionales.ToString() +
                    "|" + plan.pla_solo_cobro.ToString() + "|" + plan.pla_reconocer_fecha.ToString() + "|" + sVctoVctvigencia + "|" +
                    plan.pla_desactivado.ToString() +
                    "|" + plan.pla_min_desde + "|" + plan.pla_min_hasta + "|" + plan.pla_cantidad_personas + "|" +
                    plan.pla_por_iva + "|" + plan.pla_can_tiq_spi + "|" + plan.pla_mensual + "|" + plan.pla_bitActivaValidarEdad + "|" +
                    plan.pla_intEdadInicial + "|" + plan.pla_intEdadFinal + "|" + plan.pla_intfkClasificacion + "|" + plan.pla_bitVenderEnOtrasSucursales
                    + "|" + plan.bool_modificado_replica + "|" + plan.pla_boolesquemapuntos + "|" + plan.pla_intpuntos + "|" + plan.pla_tarifa +
                    "|" + plan.bitCambioTarifa + "|" + plan.pla_codmultamora + "|" + plan.pla_planprerrequisito + "|" + plan.pla_nummax_congela
                    + "|" + sVctoPlan + "|" + plan.pla_reconocer_f_fin_venta + "|" + plan.pla_tipoplan + "|" + plan.pla_CortxIngs + "|" +
                    plan.pla_DescuentoTiqVideo + "|" + plan.pla_DescuentoTiqSauna + "|" + plan.pla_PrecioPlanesxEdad_Op1 + "|" +
                    plan.pla_PrecioPlanesxEdad_Op2 + "|" + plan.pla_PrecioPlanesxEdad_Op3 + "|" + plan.pla_PrecioPlanesxEdad_Op4 + "|" +
                    plan.pla_puntos_referido + "|" + plan.pla_cuenta_contab + "|" + plan.pla_tipoMensualidad + "|" +
                    plan.pla_planinscripcion + "|" + plan.pla_diasinscripcion + "|" + plan.pla_compartido + "|" + plan.pla_bitventaonline + "|" + plan.bits_replica + "|" + plan.pla_PlantContrato + "|" + plan.pla_intOrden;
                }
                return prodBll;
            }
            catch (Exception ex) { return "Error," + ex.Message; }
        }

        /// <summary>
        /// Lists the family group members for a client identification in the session's gym, each as
        /// identification plus full name.
        /// </summary>
        [WebMethod]
        public static List<FamilyGroupDetail> GetFamilyGroupByClientId(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                GrupoFamiliarDetalleBll bll = new GrupoFamiliarDetalleBll();
                List<FamilyGroupDetail> list = new List<FamilyGroupDetail>();
                DataTable dt = new DataTable();
                dt = bll.GetListFamilyGroupDetailByIdentification(id, session.cdgimnasio);
                // No rows returns null rather than an empty list.
                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow r in dt.Rows)
                {
                    FamilyGroupDetail fam = new FamilyGroupDetail();
                    fam.identification = r["cli_identifi"].ToString();
                    // Joins first names and both surnames with single spaces, so an empty second
                    // surname leaves a trailing space.
                    fam.nombre = r["cli_nombres"].ToString() + " " + r["cli_primer_apellido"].ToString() + " " + r["cli_segundo_apellido"].ToString();
                    list.Add(fam);
                }
                return list;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Returns the payment methods for the session's gym and branch.
        /// </summary>
        [WebMethod]
        public static List<FormadePago> CargarFormasdePago()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return FormasdePago(session.cdgimnasio, session.IdSucursal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Describes what the current user may grant on a sale and returns it as a one-item list.
        /// tipo is "SI" for a manager and "NO" otherwise, and permiso is "SI" when the user holds
        /// one specific permission.
        /// </summary>
        [WebMethod]
        public static List<Descuentos> CargarDescuentos()
        {
            try
            {
                EmpleadosBll bllE = new EmpleadosBll();
                ObjSession session = new ObjSession();
                List<Descuentos> lDescuentos = new List<Descuentos>();

                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");

                bool boolEsGerente = false;

                gim_gimnasio objgim = new gim_gimnasio();
                GimnasioBll gimBLL = new GimnasioBll();
                objgim = gimBLL.GetGymById(session.cdgimnasio);

                wsMelleTiaSoapClient wsusuarios = new wsMelleTiaSoapClient();

                // Loads every user of the company linked to this gym on the SOAP service and scans
                // them for the session user's identification. The first match supplies the
                // identification and full name; with no match both stay empty, and the later
                // lookups run with an empty identification.
                DataTable dt = wsusuarios.ConsultarTodosLosUsuariosPoridEmpresa(Convert.ToInt32(objgim.IdMelleTia));

                string stridentificacion = string.Empty;
                string strnombrefull = string.Empty;

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["strCedula"].ToString() == session.IdentificacionUsuario)
                        {
                            stridentificacion = dt.Rows[i]["strCedula"].ToString();
                            strnombrefull = dt.Rows[i]["strNombreUsuario"].ToString();
                            break;
                        }
                    }
                }

                Descuentos dCortesia = new Descuentos();
                dCortesia.usuario = strnombrefull;
                dCortesia.getusuariodescCC = stridentificacion;

                // The employee record is found by gym and the identification taken from the SOAP
                // list, not directly from the session.
                gim_empleados objE = bllE.GetEmpleadoPorCedulaYGimnasio(session.cdgimnasio, stridentificacion);


                if (objE != null)
                {
                    // A null manager flag counts as false, as does a missing employee record.
                    boolEsGerente = Convert.ToBoolean(objE.bitEsGerente == null ? false : objE.bitEsGerente);
                }



                if (!boolEsGerente)
                {
                    ///No es gerente - por cortesias
                    dCortesia.tipo = "NO";
                }
                else
                {
                    ///Si es Gerente - por descuentos
                    dCortesia.tipo = "SI";
                }

                wsMelleTiaSoapClient wsMi = new wsMelleTiaSoapClient();

                // Permissions are fetched with the trimmed identification from the SOAP user list.
                DataTable dt2 = wsMi.ConsultarPermisos(0, "ListarPorIdentification", stridentificacion.Trim().ToString(), session.cdgimnasio_MSW);
                if (dt2.Rows.Count > 0)
                {
                    for (int i = 0; i < dt2.Rows.Count; ++i)
                    {
                        // Compares the permission id in column 2 of each row with 10. The first
                        // match sets "SI" and stops; each row before it sets "NO". For example,
                        // rows with ids 3 and 10 end with "SI", while rows 3 and 7 end with "NO".
                        if (Convert.ToInt32(10) == Convert.ToInt32(dt2.Rows[i][2].ToString()))
                        {
                            dCortesia.permiso = "SI";
                            break;
                        }
                        else
                        {
                            dCortesia.permiso = "NO";
                        }
                    }
                }
                else
                {
                    dCortesia.permiso = "NO";
                }

                // Exactly one entry is returned, whatever the lookups found.
                lDescuentos.Add(dCortesia);

                return lDescuentos;

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Returns the gym's billing resolution as given by dian() for the client to display or
        /// validate.
        /// </summary>
        [WebMethod]
        public static gim_dian DIANCODIGO()
        {

            try
            {
                EmpleadosBll bllE = new EmpleadosBll();
                ObjSession session = new ObjSession();
                List<Descuentos> lDescuentos = new List<Descuentos>();

                if (session == null)
                    throw new Exception("DeadSession");
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];


                gim_dian resolucion = new gim_dian();
                // The result can be null when no resolution is configured; ListaDatosEmpresa
                // treats that case as an error.
                resolucion = dian();
                
                return resolucion;
            }
            catch (Exception ex) { throw ex; }
        }

    }
}
