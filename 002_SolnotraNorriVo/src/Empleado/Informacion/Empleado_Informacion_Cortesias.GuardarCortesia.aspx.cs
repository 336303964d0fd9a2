/*
 * Static web methods that the page's client script calls to load, list, save and act on courtesy
 * plan records, always scoped by the gym code held in the employee session. Each method reads the
 * ObjSession stored under the "Empleado" session key, and most stop with a "DeadSession" exception
 * when it is absent. cargarEditarCortesias flattens one record, plus a computed client name,
 * employee name, remaining days and freeze flags, into a pipe-delimited string. guardarCortesia
 * builds and inserts a new record, closes the source record when the save is a transfer, then runs
 * spFacturas_ActDebitoAuto. The remaining methods turn JSON text into a dynamic object and hand it
 * to AccionesFactura or to helpers of this class. The string-returning methods report failures as
 * "Error," followed by the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.OleDb;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Mail;
using System.Web;
using System.Data.SqlClient;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {


        /// <summary>
        /// Returns an empty string when no record matches id. Otherwise it returns fields in a
        /// fixed order that the client reads by position, so adding, removing or reordering one
        /// field shifts every later index.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string cargarEditarCortesias(int id)
        {
            try
            {
                // The new ObjSession is replaced at once by the session value, which is null when
                // the "Empleado" key was never set or has expired.
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                string sb = "";
                PlanesUsuarioEspecialBll pusBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);

                global::NorriVo.Core.DAL.gim_planes_usuario_especiales plan = pusBll.GetPlanById(id, objSession.cdgimnasio);
                if (plan != null)
                {

                    ClientesBll clienteBll = new ClientesBll();
                    // Only the first row is used, and with no rows the client name stays empty.
                    DataTable dt = clienteBll.GetClientesParaCortesiasByIdentificacionYGym(plan.plusu_identifi_cliente, objSession.cdgimnasio);
                    string nombre = "";
                    if (dt != null && dt.Rows.Count > 0)
                    {


                        // The name joins three columns with spaces, so a missing second surname
                        // leaves a trailing space.
                        nombre = dt.Rows[0]["cli_nombres"].ToString() + " " + dt.Rows[0]["cli_primer_apellido"].ToString()
                        + " " + dt.Rows[0]["cli_segundo_apellido"].ToString();

                    }

                    string empleado = "";
                    EmpleadosBll empleadoBll = new EmpleadosBll(objSession.cdgimnasio);
                    // plusu_usuario holds the identification of the employee who registered the
                    // record; guardarCortesia sets it from the session user.
                    global::NorriVo.Core.DAL.gim_empleados emp = empleadoBll.GetEmpleadoByIdentificacion(plan.plusu_usuario, objSession.cdgimnasio);
                    if (emp != null)
                    {
                        empleado = emp.emp_nombre + " " + emp.emp_primer_apellido + " " + emp.emp_segundo_apellido;
                    }
                    //--------------------------Calculo dias disponibles -------------------
                    TimeSpan ts;
                    DateTime fechaInicio = Convert.ToDateTime(plan.plusu_fecha_inicio);
                    DateTime fechaFin = Convert.ToDateTime(plan.plusu_fecha_vcto);
                    ts = fechaFin - fechaInicio;
                    double diasDisponibles = 0;
                    // Inside the plan's range, (end - start) - (today - start) equals end - today
                    // in whole days. For example, start on the 1st, end on the 31st and today the
                    // 10th gives 30 - 9 = 21. Before the start, the full length of 30 is used.
                    // After the end it is 0, and the final else is reached only when the end date
                    // falls before the start date.
                    if (DateTime.Now.Date >= fechaInicio.Date && DateTime.Now.Date <= fechaFin.Date)
                    {
                        ts = (fechaFin.Date - fechaInicio.Date) - (DateTime.Now.Date - fechaInicio.Date);
                        diasDisponibles = ts.Days;

                    }
                    else if (DateTime.Now.Date < fechaInicio.Date && DateTime.Now.Date <= fechaFin.Date)
                    {
                        ts =  fechaFin.Date - fechaInicio.Date;
                        diasDisponibles = ts.Days;
                    }
                    else if (DateTime.Now.Date > fechaFin.Date)
                    {
                        diasDisponibles = 0;
                    }
                    else
                    {
                        diasDisponibles = 0;
                    }
                    // Clamps the before-start case when the end precedes the start. For example,
                    // start on the 20th, end on the 15th and today the 10th gives -5, which
                    // becomes 0.
                    if (diasDisponibles < 0)
                    {
                        diasDisponibles = 0;
                    }
                    //-------------Ver si esta habilitada la congelacion-------------------------
                    bool habilitarEditCong = false;
                    int diasCongelados = 0;
                    gim_con_fac_esp congelado = new gim_con_fac_esp();
                    CongelacionesBLL congelBLL = new CongelacionesBLL(objSession.cdgimnasio);
                    // The invoice number is converted through its text form, so it must print as a
                    // whole number. Otherwise the conversion throws and the method returns
                    // "Error,".
                    congelado = congelBLL.GetCongelacionesEstadoEsp(Convert.ToInt32((plan.plusu_numero_fact).ToString()), objSession.cdgimnasio);
                    // When a freeze record is found: an empty frozen-days value turns editing off.
                    // A value of "0" turns it on with 0 days. A positive value turns it on and
                    // keeps the stored days while today is on or before the freeze end date, and
                    // turns it on with 0 days after that date. When no record is found, the
                    // broader GetCongelacionesEstadoEspTodo lookup decides: a match turns editing
                    // on with 0 days, and no match turns it off.
                    if (congelado != null)//El plan esta congelado
                    {
                        if (plan.plusu_dias_congelados.ToString() != "")
                        {
                            if (plan.plusu_dias_congelados.ToString() != "0")
                            {
                                DateTime fecTermino = Convert.ToDateTime(congelado.fec_ter_con);
                                if (DateTime.Now.Date <= fecTermino.Date)
                                {
                                    habilitarEditCong = true;
                                    diasCongelados = plan.plusu_dias_congelados.Value;
                                }
                                else
                                {
                                    habilitarEditCong = true;
                                    diasCongelados = 0;
                                }
                            }
                            else
                            {
                                habilitarEditCong = true;
                                diasCongelados = 0;
                            }
                        }
                        else
                        {
                            habilitarEditCong = false;
                            diasCongelados = 0;
                        }

                    }
                    else
                    {
                        congelado = congelBLL.GetCongelacionesEstadoEspTodo(Convert.ToInt32((plan.plusu_numero_fact).ToString()), objSession.cdgimnasio);
                        if (congelado != null)//El plan esta congelado
                        {
                            habilitarEditCong = true;
                            diasCongelados = 0;
                        }
                        else
                        {
                            habilitarEditCong = false;
                            diasCongelados = 0;
                        }
                    }
                    //-------------------------------------------------------------------
                    string planPaquete = "";
                    // The default label shows available tickets. Plan types other than "T" switch
                    // to the remaining-days label and value, and a missing plan keeps the ticket
                    // label.
                    string valor = "Tiquetes de entrada disponibles: ";
                    string val = plan.plusu_tiq_disponible.ToString();
                    PlanesBll planesBll = new PlanesBll(objSession.cdgimnasio);
                    gim_planes plan2 = planesBll.GetPlanByIdPlan(Convert.ToInt32(plan.plusu_codigo_plan), objSession.cdgimnasio);
                    if (plan2 != null)
                    {
                        if (plan2.pla_tipo != "T")
                        {
                            valor = "Días disponibles: ";
                            val = diasDisponibles.ToString();
                        }
                        // The package description is looked up only when the titular invoice
                        // number is 0, which is what guardarCortesia stores for non-transfer
                        // saves, and only when a package code exists.
                        if (plan.plusu_numero_fact_titular == 0 && plan.codPlanPaquete != null)
                        {
                            gim_planes planPaq = planesBll.GetPlanByIdPlan(Convert.ToInt32(plan.codPlanPaquete), objSession.cdgimnasio);
                            if (planPaq != null)
                            {
                                planPaquete = planPaq.pla_descripc;
                            }
                        }
                    }
                    // A null numero_Cambio is sent as 0. Transfers store the previous count plus
                    // one.
                    int cortazul = plan.numero_Cambio == null ? 0 : Convert.ToInt32(plan.numero_Cambio);
                    // Dates pass through ToString and DateTime.Parse and come out in the server
                    // culture's short date format. Null fields appear as empty text between pipes.
                    // plusu_comercial appears twice, and the last thirteen fields are the derived
                    // values: names, days, ticket counts, freeze flag and days, plan change count,
                    // package, label and value.
                    sb = plan.cdplusuesp + "|" + plan.cdgimnasio + "|" + plan.plusu_numero_fact + "|" + DateTime.Parse(plan.plusu_fecha_compra.ToString()).ToShortDateString() + "|" + plan.plusu_identifi_cliente + "|" + plan.plusu_codigo_plan + "|" + plan.plusu_tiq_disponible + "|" +
                        DateTime.Parse(plan.plusu_fecha_vcto.ToString()).ToShortDateString() + "|" + plan.plusu_descuento + "|" + plan.plusu_identifi_desc + "|" +
                        plan.plusu_usuario + "|" + plan.plusu_est_impreso + "|" +
                        plan.plusu_est_copia + "|" + plan.plusu_est_anulada + "|" + plan.plusu_descripc_anulada + "|" + plan.plusu_fecha_anulada + "|" +
                        plan.plusu_usuario_anula + "|" + plan.plusu_avisado + "|" + plan.plusu_valor + "|" + plan.plusu_forma_pago + "|" + plan.plusu_identifi_beca + "|" +
                        plan.plusu_sucursal + "|" + plan.plusu_nueva_factura + "|" + plan.plusu_valor_iva + "|" + DateTime.Parse(plan.plusu_fecha_inicio.ToString()).ToShortDateString() + "|" +
                        plan.plusu_cantidad + "|" + plan.plusu_dias_congelados + "|" + plan.plusu_motivo_descuento + "|" + plan.plusu_modificado + "|" + plan.plusu_sede + "|" + plan.plusu_numero_fact_titular + "|" + plan.plusu_intcantidadtotaltiquetes + "|"
                        + plan.plusu_bitEsConvenio + "|" + plan.plusu_bitCambioPlan + "|" + plan.plusu_intturno + "|" + plan.plusu_intfkSucursalPlan + "|" + plan.bool_modificado_replica + "|"
                        + plan.plusu_puntosdisponibles + "|" + plan.plusu_com_numero + "|" + plan.plusu_empresasclientes + "|" + plan.plusu_bitAbonado + "|" + plan.plusu_bitBolsaDinero + "|"
                        + plan.plusu_comercial + "|" + plan.plusu_strAutorizacion + "|" + plan.plusu_bitregistroonline + "|" + plan.plusu_fecha_autoriza + "|" + plan.plusu_emp_autoriza + "|"
                        + plan.plusu_bit_autoriza + "|" + plan.plusu_fkdia_codigo + "|" + plan.bits_replica + "|" + plan.plusu_isWeb + "|" + nombre + "|" +
                        empleado + "|" + diasDisponibles.ToString() + "|" + plan.plusu_intcantidadtotaltiquetes.ToString() + "|" + plan.plusu_tiq_disponible.ToString() + "|" + habilitarEditCong + "|" + diasCongelados + "|" + plan.plusu_comercial + "|" + cortazul + "|" + planPaquete + "|" + valor + "|" + val;
                }
                return sb;
            }
            catch (Exception e)
            {
                // Also catches "DeadSession" and any lookup or conversion failure, so the client
                // tells success from failure by the "Error," prefix.
                return "Error," + e.Message;
            }

        }

        /// <summary>
        /// Searches by the trimmed text and returns anonymous objects that the web method
        /// serializes as JSON with id, nombre and comercial properties, one per result row.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> ConsultarClientes(string id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            ClientesBll clientesBLL = new ClientesBll(objSession.cdgimnasio);
            DataTable dtResult = clientesBLL.consultarClientesParaCortesias(objSession.cdgimnasio, id.Trim());
            List<object> queries = new List<object>();
            foreach (DataRow dr in dtResult.Rows)
            {
                queries.Add(new
                {
                    id = dr["cli_identifi"].ToString(),
                    nombre = dr["nombre_cliente"].ToString(),
                    comercial = dr["cli_comercial"].ToString(),
                });
            }
            return queries;
        }

        /// <summary>
        /// Steps run in this order: licence check, plan lookup, ticket count, dates, record fill,
        /// insert, closing of the transfer source, stored procedure.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string guardarCortesia(string identificacion, string fechaInicio, string fechaVcto, int sucursalPlan,
            bool emailPromo, int plan, int tiquetes, string observaciones, double bComercial, double iva, double total, int glo_idplan,
            bool glo_trasladoPlan, int glo_trasladoPlancant, string glo_trasladoPlancc, int glo_trasladoPlanNcort)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                Licencia licencia = new Licencia();
                // Any non-blank text returned here blocks the save and comes back to the client as
                // "Error," followed by that text.
                string valor = licencia.ValidarMaximoClientesActivos(objSession.MELLETIA_EMPRESA, objSession.cdgimnasio,
                                objSession.IdSucursal);
                if (valor.Trim() != String.Empty)
                {
                    throw new Exception(valor);
                }
                DateTime fInicioTemp = DateTime.Now;
                DateTime fFinTemp = DateTime.Now;
                int tiq = 0;
                PlanesBll planBll = new PlanesBll(objSession.cdgimnasio);
                gim_planes plan2 = new gim_planes();
                // A plan id that matches nothing leaves plan2 null, so reading pla_tipo throws and
                // the catch returns "Error,".
                plan2 = planBll.GetPlanByIdPlan(plan, objSession.cdgimnasio);

                // Type "T", and type "M" with monthly kind "D", take pla_cantidad as the ticket
                // count. Monthly kind "M" and all other types leave it at 0. A null pla_cantidad
                // throws at .Value.
                if (plan2.pla_tipo == "M")
                {
                    if (plan2.pla_tipoMensualidad == "D")
                    {
                        tiq = plan2.pla_cantidad.Value;
                    }
                    if (plan2.pla_tipoMensualidad == "M")
                    {
                        tiq = 0;
                    }
                }
                else if (plan2.pla_tipo == "T")
                {
                    tiq = plan2.pla_cantidad.Value;
                }

                // The loop keeps only the last entry's dates. An empty list leaves both dates at
                // the current time set above.
                List<DatosFechas> lisdm = ListaFechaFinIni_Esp(objSession.cdgimnasio, identificacion, plan.ToString(), fechaInicio, plan2.pla_permitir_simultaneos);
                if (lisdm.Count > 0)
                {
                    foreach (DatosFechas df in lisdm)
                    {
                        fInicioTemp = df.fechainicio;
                        fFinTemp = df.fechafin;
                    }
                }
                PlanesUsuarioEspecialBll pusBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);
                gim_planes_usuario_especiales pus = new gim_planes_usuario_especiales();

                pus.plusu_fecha_compra = DateTime.Now;
                pus.plusu_identifi_cliente = identificacion;
                pus.plusu_codigo_plan = plan;
                pus.plusu_tiq_disponible = tiq;
                // For a transfer, the client's start date is moved forward to today when it lies
                // in the past, and the expiry is taken as sent. The text dates are parsed with the
                // server culture. For example, a prior change count of 2 stores 3, and the titular
                // field stores the source courtesy number.
                if (glo_trasladoPlan)
                {
                    DateTime fInicioTemp1 = Convert.ToDateTime(fechaInicio);
                    if (fInicioTemp1.Date < DateTime.Now.Date)
                    {
                        fInicioTemp1 = DateTime.Now.Date;
                    }
                    pus.plusu_fecha_vcto = Convert.ToDateTime(fechaVcto);
                    pus.plusu_descripc_anulada = observaciones + " TRASLADO DE LA CORTESIA: " + glo_trasladoPlanNcort.ToString() + " CLIENTE: " + glo_trasladoPlancc.Trim();
                    pus.plusu_fecha_inicio = fInicioTemp1;
                    pus.numero_Cambio = glo_trasladoPlancant + 1;
                    pus.plusu_numero_fact_titular = Convert.ToDouble(glo_trasladoPlanNcort);
                }
                else
                {
                    // For a normal save, the dates come from ListaFechaFinIni_Esp rather than from
                    // the fechaInicio and fechaVcto text sent by the client.
                    pus.plusu_fecha_vcto = fFinTemp;
                    pus.plusu_descripc_anulada = observaciones;
                    pus.plusu_fecha_inicio = fInicioTemp;
                    pus.numero_Cambio = 0;
                    pus.plusu_numero_fact_titular = 0;
                }
                pus.plusu_descuento = 0;
                pus.plusu_usuario = objSession.IdentificacionUsuario;
                pus.plusu_est_impreso = false;
                pus.plusu_est_copia = false;
                pus.plusu_est_anulada = false;
                pus.plusu_avisado = false;
                pus.plusu_valor = total;
                pus.plusu_sucursal = objSession.IdSucursal;
                pus.plusu_valor_iva = iva;
                pus.plusu_cantidad = 1;
                pus.plusu_dias_congelados = 0;
                pus.plusu_modificado = 1;
                pus.plusu_sede = 0;
                // Reads the plan's total ticket count. A null value throws here and the save
                // returns "Error," before any insert.
                pus.plusu_intcantidadtotaltiquetes = plan2.pla_can_tiq_spi.Value;
                pus.plusu_intfkSucursalPlan = sucursalPlan;
                pus.plusu_fkdia_codigo = 0;
                pus.plusu_bitAbonado = false;
                pus.plusu_bitBolsaDinero = false;
                pus.plusu_comercial = bComercial;
                pus.plusu_strAutorizacion = "";
                pus.plusu_empresasclientes = "";
                pus.bool_modificado_replica = true;
                pus.plusu_puntosdisponibles = 0;

                pus.cdgimnasio = objSession.cdgimnasio;
                string valorEstado = "";
                // The transfer source is closed only after a successful insert.
                if (pusBll.InsertPlanUsuarioEsp2(pus))
                {
                    if (glo_trasladoPlan)
                    {
                        gim_planes_usuario_especiales plF = new gim_planes_usuario_especiales();
                        // The source is found by treating glo_trasladoPlanNcort as an invoice
                        // number. Marking it as notified and setting its expiry to now ends it. If
                        // it is not found, the new record stays inserted while the client receives
                        // the error text.
                        plF = pusBll.GetPlanByNumFacturaGym(glo_trasladoPlanNcort, objSession.cdgimnasio);
                        if (plF != null)
                        {
                            plF.plusu_avisado = true;
                            plF.plusu_fecha_vcto = DateTime.Now;
                            pusBll.Update(plF);
                            valorEstado = "Exitoso, Se realizó el traslado con éxito.";
                        }
                        else
                        {
                            valorEstado = "Error,No se pudo realizar el traslado.";
                        }
                    }
                    else
                    {
                        valorEstado = "Exitoso, Se registró correctamente";
                    }
                }
                else
                {
                    valorEstado = "Error, No se pudo insertar el registro";
                }
                // The stored procedure runs even when the insert failed. It uses the expiry
                // that was saved on the courtesy.
                using (AbstractEntityDataContext db = new AbstractEntityDataContext(objSession.cdgimnasio))
                {

                    // The stored procedure runs on a separate SqlConnection opened from the data
                    // context's connection string.
                    string cadenaConexion = db.Connection.ConnectionString;
                    using (SqlConnection oSqlConnection = new SqlConnection(cadenaConexion))
                    {
                        oSqlConnection.Open();
                        using (SqlCommand oSqlCommand = new SqlCommand("[spFacturas_ActDebitoAuto]", oSqlConnection))
                        {
                            oSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            oSqlCommand.CommandTimeout = 0; //Se asigna tiempo infinito para ejecutar el Procedimiento
                            oSqlCommand.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                            oSqlCommand.Parameters.AddWithValue("@suc", objSession.IdSucursal);
                            // In a custom .NET date format, "/" is replaced by the current
                            // culture's date separator, so the text sent depends on the server
                            // culture.
                            oSqlCommand.Parameters.AddWithValue("@plusu_fecha_vcto", Convert.ToDateTime(pus.plusu_fecha_vcto).ToString("yyyy/MM/dd"));
                            oSqlCommand.Parameters.AddWithValue("@client", identificacion);
                            // The reader is not read, and the connection is closed right after the
                            // call.
                            oSqlCommand.ExecuteReader();
                            oSqlConnection.Close();
                        }
                    }

                }
                // A failure in the stored procedure is caught and replaces this message with
                // "Error,", even when the record was already inserted.
                return valorEstado;
            }
            catch (Exception e)
            {
                return "Error," + e.Message;
            }

        }

        /// <summary>
        /// Runs the courtesy action chosen on the page on the courtesy through spFacturas_Est_Esp
        /// (see AccionesFactura).
        /// </summary>
        private static bool acciones(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            // The JSON passes to Factura before Ejecutar. The method always returns true, so
            // failures reach the caller only as exceptions from these calls.
            AppCode.AccionesFactura.Factura(Jsondato);
            AppCode.AccionesFactura.Ejecutar("[spFacturas_Est_Esp]", cdgimnasio, idsucursal, indentificacionusuario, Jsondato);
            return true;
        }

        /// <summary>
        /// A missing session throws instead of returning "Error,", so the caller receives a
        /// web-method fault. The JSON is deserialized without a type into a dynamic object.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarAcciones(String dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
            return acciones(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario, objSession.IdentificacionUsuario, json);
        }


        /// <summary>
        /// The session user's name is passed as the third argument, where GuardarAcciones passes
        /// the user's identification.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static String GuardarAccionesCongelacionMasiva(String dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
            return accionesCongelacionMasiva(objSession.cdgimnasio, objSession.IdSucursal, objSession.NombreUsuario, objSession.IdentificacionUsuario, json);
        }

        /// <summary>
        /// The branch comes from the client's parameter, not from the session's IdSucursal.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ConsultadeCongelacionMasivaexistencia(int intsucursal)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            return ConsultaCongelacionMasiva(objSession.cdgimnasio, intsucursal);
        }

        /// <summary>
        /// The branch comes from the session, while the plan, client and invoice come from the
        /// client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ConsultadeCongelacion(string getidplan, string getidentificacion, int factura)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            return ConsultadeCongelaciones(objSession.cdgimnasio, getidplan, getidentificacion, factura, objSession.IdSucursal);
        }

        /// <summary>
        /// The list is filtered only by the session's gym code, not by branch.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<FacturaComp> cargarCOrtesias()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listFacturasComp(objSession.cdgimnasio);
        }

        /// <summary>
        /// The result is serialized to JSON text here, so the web method returns it as a string,
        /// and the client must parse it a second time.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string cargarFacturasFecha(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
            return Newtonsoft.Json.JsonConvert.SerializeObject(listFacturasFecha(objSession.cdgimnasio, objSession.IdSucursal, json));


        }


    }
}
