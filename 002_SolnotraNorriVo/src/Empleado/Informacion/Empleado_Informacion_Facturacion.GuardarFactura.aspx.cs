/*
 * Serves the employee billing page's client script through static WebMethod endpoints. Each
 * endpoint reads the ObjSession stored under "Empleado" and reacts if it is missing: most throw
 * "DeadSession", the bool probe returns false, and the special-plan save returns null. They then
 * call business-layer classes or static helpers of this partial page class, scoped to the
 * session's cdgimnasio. Reads cover invoice headers and lines, freeze checks and history, reasons,
 * and partial-text searches for clients, users and commercial staff. Writes take three routes:
 * guardarFactura inserts a zero-value special-plan row, GuardarFacturaGeneral saves a posted JSON
 * invoice under the branch's resolution, and GuardarAcciones hands posted JSON to acciones.
 * DescuentosUsuario checks another user's name and password against the wsMelleTia service, then
 * reports that user's manager flag and permission; the nested classes are the shapes exchanged
 * with the client.
 */
namespace Solnotra.NorriVo.Empleado.Informacion
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.Services;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Session;
    using Newtonsoft.Json;
    using Microsoft.CSharp.RuntimeBinder;

    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Instance fields start with these defaults on every new page object: divisa and
        /// impresionauto hold text, the rest are empty. The static web methods below can reach them
        /// only through an instance, as GuardarFacturaGeneral does with a fresh one.
        /// </summary>
        public string columnasGrid = "";
        public string incripcionList = "";
        public string divisa = "attach_money";
        public string impresionauto = "NO";
        public string ListMotivos = "";
        public string cdGim = "";
        public string cdDian = "";
        public string permitirCrear = "";
        public string OcultarBoton = "";

        /// <summary>
        /// Authorizes a discount by another user's credentials. It lists the wsMelleTia users of
        /// the session gym's IdMelleTia, finds the row whose strNombreUsuario equals usuario, and
        /// validates usuario and clave. It then reads that user's cedula, looks up the matching
        /// employee for the manager flag, and asks ConsultarPermisos for that cedula's rows. The
        /// result is a one-element list: tipo is "SI" for a manager and "NO" otherwise, and permiso
        /// follows the permission rows.
        /// </summary>
        [WebMethod]
        public static List<Descuentos> DescuentosUsuario(string usuario, string clave)
        {
            try
            {
                var bll = new EmpleadosBll();
                ObjSession sess = new ObjSession();
                List<Descuentos> _descuentos = new List<Descuentos>();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                bool gerente = false;
                gim_gimnasio gimnasio = new gim_gimnasio();
                GimnasioBll gim = new GimnasioBll();
                // The gym record supplies IdMelleTia, the key the external service uses for this
                // gym; the session's cdgimnasio is the local key.
                gimnasio = gim.GetGymById(sess.cdgimnasio);
                Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient melleTia = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
                DataTable dtUsuarios = melleTia.ConsultarTodosLosUsuariosPoridEmpresa(Convert.ToInt32(gimnasio.IdMelleTia));
                // CC stays empty unless a matching name passes the password check, so every later
                // lookup keys on whatever this ends up holding.
                string CC = string.Empty;
                if (dtUsuarios.Rows.Count > 0)
                {
                    for (int i = 0; i < dtUsuarios.Rows.Count; i++)
                    {
                        // Plain string equality, so the comparison is case-sensitive and exact.
                        // The first matching row ends the loop either way: on success after
                        // capturing the cedula, or on a failed check.
                        if (dtUsuarios.Rows[i]["strNombreUsuario"].ToString() == usuario)
                        {
                            // The user's password, checked by the central platform as staff sign-in checks it: a wrong one authorizes nothing.
                            DataTable dtClave = melleTia.ValidarLogueoUsuarioPorEmpresa(usuario, clave, Convert.ToInt32(gimnasio.IdMelleTia));
                            // An empty result or a false first cell stops the search with CC still
                            // empty. Because of the break, a second row with the same name is
                            // never tried.
                            if (dtClave.Rows.Count == 0 || !Convert.ToBoolean(dtClave.Rows[0][0])) break;
                            CC = dtUsuarios.Rows[i]["strCedula"].ToString();
                            usuario = dtUsuarios.Rows[i]["strNombreUsuario"].ToString();
                            break;
                        }
                    }
                }
                Descuentos descuento = new Descuentos();
                descuento.usuario = usuario;
                descuento.getusuariodescCC = CC;
                // The employee is looked up by the cedula from the central user list within the
                // session gym, not by the name typed on the client.
                gim_empleados empleado = bll.GetEmpleadoPorCedulaYGimnasio(sess.cdgimnasio, CC);
                if (empleado != null)
                {
                    // A null bitEsGerente counts as not a manager, so both a missing employee and
                    // an unset flag leave gerente false.
                    gerente = Convert.ToBoolean(empleado.bitEsGerente != null ? empleado.bitEsGerente : false);
                }
                if (!gerente)
                {
                    descuento.tipo = "NO";
                }
                else
                {
                    descuento.tipo = "SI";
                }
                Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient melleTiaPermisos = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
                // Permissions are keyed by the trimmed cedula and by sess.cdgimnasio_MSW, a
                // different session field from the cdgimnasio used for the gym and employee
                // lookups above.
                DataTable dtPermisos = melleTiaPermisos.ConsultarPermisos(0, "ListarPorIdentification", CC.Trim().ToString(), sess.cdgimnasio_MSW);
                if (dtPermisos.Rows.Count > 0)
                {
                    for (int i = 0; i < dtPermisos.Rows.Count; i++)
                    {
                        // Column index 2 of each row is parsed as an int, and a non-numeric value
                        // throws out of the method. Because of the break, permiso ends "SI" when
                        // any row holds 10. Rows with 3 then 10 set "NO" and then "SI"; rows with
                        // 3 and 5 leave "NO".
                        if (Convert.ToInt32(dtPermisos.Rows[i][2].ToString()) == 10)
                        {
                            descuento.permiso = "SI";
                            break;
                        }
                        else
                        {
                            descuento.permiso = "NO";
                        }
                    }
                }
                else
                {
                    // With no permission rows the loop never runs, so permiso is set here instead
                    // of staying null.
                    descuento.permiso = "NO";
                }
                _descuentos.Add(descuento);
                return _descuentos;
            }
            catch (Exception ex)
            {
                // Any failure, including "DeadSession", reaches the calling script as a failed web
                // method call rather than as a value.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the commercial-staff list for the session's gym. The signed-in employee's
        /// identification is also passed, so the list can depend on who is asking.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> cargarComerciales()
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.listaComerciales(sess.cdgimnasio, sess.IdentificacionUsuario);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Session probe for the client: true while an "Empleado" session object exists, and false
        /// when it is missing or reading it throws. Nothing is saved despite the name; it only
        /// shares the name with the instance overload below.
        /// </summary>
        [WebMethod]
        public static bool GuardarFactura()
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Records a special plan sale for identificacion with value, IVA and discount all zero.
        /// The success message calls it a cortesia. The reply is a single string whose text before
        /// the first comma is "Exitoso" or "Error". It returns null rather than throwing when there
        /// is no session.
        /// </summary>
        [WebMethod]
        public static string guardarFactura(string identificacion, string fechaInicio, string fechaVcto, int sucursalPlan, bool emailPromo, int plan, int tiquetes, string observaciones)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) return null;

                DateTime fecha = DateTime.Now;
                DateTime vencimiento = DateTime.Now;

                var planesBLL = new PlanesBll();
                var plan0 = planesBLL.GetPlanByIdPlan(1, sess.cdgimnasio);
                if (plan0 != null)
                {
                    int cantDias = 0;
                    if (plan0.pla_tipo == "M")
                    {
                        vencimiento = fecha.AddMonths(int.Parse(plan0.pla_cantidad + ""));
                        TimeSpan ts = vencimiento - fecha;
                        cantDias = ts.Days;
                    }
                    else
                    {
                        vencimiento = fecha.AddDays(Double.Parse(plan0.pla_vigencia + ""));
                        cantDias = int.Parse(plan0.pla_cantidad + "");
                    }
                }

                //guardar plan
                var pusuBLL = new PlanesUsuarioEspecialBll();
                var pusu = new gim_planes_usuario_especiales();
                pusu.plusu_fecha_compra = DateTime.Now;
                pusu.plusu_identifi_cliente = identificacion;
                pusu.plusu_codigo_plan = plan;
                pusu.plusu_tiq_disponible = tiquetes;
                // DateTime.Parse follows the server's current culture. An unparseable fechaVcto or
                // fechaInicio throws and reaches the outer catch, which returns "Error," plus the
                // parse message.
                pusu.plusu_fecha_vcto = DateTime.Parse(fechaVcto);
                pusu.plusu_descuento = 0;
                // Seller and branch come from the session, not from the client, so a record is
                // always attributed to the signed-in employee and their branch.
                pusu.plusu_usuario = sess.IdentificacionUsuario;
                pusu.plusu_est_impreso = false;
                pusu.plusu_est_copia = false;
                pusu.plusu_est_anulada = false;
                // The free-text observaciones are stored in the plusu_descripc_anulada column,
                // even though the record is not marked as voided.
                pusu.plusu_descripc_anulada = observaciones;
                pusu.plusu_avisado = false;
                pusu.plusu_valor = double.Parse("0");
                pusu.plusu_sucursal = sess.IdSucursal;
                pusu.plusu_valor_iva = 0.0;
                pusu.plusu_fecha_inicio = DateTime.Parse(fechaInicio);
                pusu.plusu_cantidad = 1;
                pusu.plusu_dias_congelados = 0;
                pusu.plusu_modificado = 1;
                pusu.plusu_sede = 0;
                pusu.plusu_numero_fact_titular = 0;
                pusu.plusu_intcantidadtotaltiquetes = 0;
                // The client's sucursalPlan is stored separately from plusu_sucursal, which is the
                // session branch set above.
                pusu.plusu_intfkSucursalPlan = sucursalPlan;
                pusu.plusu_fkdia_codigo = 0;
                pusu.plusu_bitAbonado = false;
                pusu.plusu_bitBolsaDinero = false;
                pusu.plusu_comercial = 0;
                pusu.plusu_strAutorizacion = "";
                pusu.plusu_empresasclientes = "";
                pusu.bool_modificado_replica = true;
                pusu.plusu_puntosdisponibles = 0;
                pusu.cdgimnasio = sess.cdgimnasio;

                // An insert failure returns a fixed message without exception details. Failures
                // before this point, such as bad dates, are caught outside and do include
                // ex.Message.
                try
                {
                    pusuBLL.InsertPlanUsuarioEsp(pusu);
                    return "Exitoso,La cortesia se registró correctamente";
                }
                catch
                {
                    return "Error,No se pudo insertar el registro";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Deserializes the posted JSON and saves it as a full invoice through the instance
        /// GuardarFactura, returning the new invoice number. A JSON object or array becomes a
        /// JObject or JArray behind the dynamic.
        /// </summary>
        [WebMethod]
        public static string GuardarFacturaGeneral(string dato)
        {
            try
            {
                ObjSession sess = new ObjSession();
                // A bare page object exists only so the instance method can be called. No page
                // lifecycle runs for it, and its fields keep their defaults.
                Empleado_Informacion_Facturacion page = new Empleado_Informacion_Facturacion();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                // The session check must come before the save, because the instance GuardarFactura
                // reads the session again without checking it.
                if (sess == null) throw new Exception("DeadSession");
                dynamic parametros = JsonConvert.DeserializeObject(dato);
                return page.GuardarFactura(sess.cdgimnasio, parametros);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the posted invoice (header, lines, payments) under the branch's resolution (dian())
        /// with the number that resolution gives next, in the session's branch and by the signed-in
        /// employee. Returns the new invoice number.
        /// </summary>
        public string GuardarFactura(int cdgimnasio, dynamic Jsondato)
        {
            // Precondition: the "Empleado" session must exist. Callers must check it first, as
            // GuardarFacturaGeneral does; otherwise reading IdSucursal fails.
            ObjSession sess = (ObjSession)HttpContext.Current.Session["Empleado"];
            gim_dian resolucion = dian();
            if (resolucion == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            // The gym comes from the argument, while branch and seller come from the session. The
            // resolution code ties the number issued to that resolution's sequence. The posted
            // payload must be a JToken for this cast to succeed.
            return new PlanesUsuarioBll(cdgimnasio).GuardarFactura((Newtonsoft.Json.Linq.JToken)Jsondato, cdgimnasio, resolucion.dia_codigo, sess.IdSucursal, sess.IdentificacionUsuario, "", false);
        }

        /// <summary>
        /// Runs the action posted for one invoice (strTipoAccionUpd of the first element, e.g.
        /// Congelar, Descongelar, Anular; "-1" is none) through spFacturas_Est with the parameters the
        /// billing module sends: plusu_numero_fact, plusu_fkdia_codigo, dates as "yyyy/MM/dd",
        /// plusu_dias_congelados, plusu_descripc_anulada, branch and user.
        /// </summary>
        private static bool acciones(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            // Both calls receive the same payload, in this order. The method returns true whenever
            // neither call throws. Any exception propagates to GuardarAcciones and then to the
            // client.
            AppCode.AccionesFactura.Factura(Jsondato);
            AppCode.AccionesFactura.Ejecutar("[spFacturas_Est]", cdgimnasio, idsucursal, indentificacionusuario, Jsondato);
            return true;
        }

        /// <summary>
        /// The plan, start date and quantity are passed on as the client's raw strings, so
        /// listaDatosGen2 does any parsing; only the gym comes from the session.
        /// </summary>
        [WebMethod]
        public static List<DatosGenCliente> CargarDatosGenerados(string getidentificacion, string getidplan, string getfechainicio, string getCantidadVent)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.listaDatosGen2(sess.cdgimnasio, getidentificacion, getidplan, getfechainicio, getCantidadVent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Asks whether the client's invoice can be frozen or has freezes, scoped to the session
        /// gym and the session branch.
        /// </summary>
        [WebMethod]
        public static bool ConsultadeCongelacion(string getidplan, string getidentificacion, int factura)
        {
            try
            {
                ObjSession sess = new ObjSession();
                Empleado_Informacion_Facturacion page = new Empleado_Informacion_Facturacion();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.ConsultadeCongelaciones(sess.cdgimnasio, getidplan, getidentificacion, factura, sess.IdSucursal);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Loads the invoice header rows for a client document, an invoice number and a resolution
        /// id, all as raw strings, within the session gym.
        /// </summary>
        [WebMethod]
        public static List<DatosFactura> CargarDetalleFacturaEnc(string cc, string fact, string iddian)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.listadatosFactura(sess.cdgimnasio, cc, fact, iddian);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike ConsultadeCongelacion, the branch here is the idsucursal sent by the client, so
        /// lines from another branch of the same gym can be requested.
        /// </summary>
        [WebMethod]
        public static List<DatosFacturaDet> CargarDetalleFac(string fact, string iddian, int idsucursal)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.listadatosFacturaDet(sess.cdgimnasio, fact, iddian, idsucursal);
            }
            catch (Exception ex)
            {
                throw ex;
            }  
        }

        /// <summary>
        /// Same inputs as CargarDetalleFac but returns the DatosFacturaDetform shape, again with
        /// the branch taken from the client.
        /// </summary>
        [WebMethod]
        public static List<DatosFacturaDetform> CargarDetalleFacForm(string fact, string iddian, int idsucursal)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.listadatosFacturaDetForm(sess.cdgimnasio, fact, iddian, idsucursal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs an invoice action (freeze, unfreeze, void, and so on) from posted JSON. The
        /// signed-in employee's identification fills both user arguments of acciones. The reply is
        /// true, or a thrown error if acciones throws.
        /// </summary>
        [WebMethod]
        public static bool GuardarAcciones(string dato)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                dynamic parametros = JsonConvert.DeserializeObject(dato);
                return Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Facturacion.acciones(sess.cdgimnasio, sess.IdSucursal, sess.IdentificacionUsuario, sess.IdentificacionUsuario, parametros);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Still requires a live session, although the company data lookup takes no gym or branch
        /// argument.
        /// </summary>
        [WebMethod]
        public static List<DatosparaFact> CargarDatosParaFact()
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return Empleado_Informacion_Facturacion.ListaDatosEmpresa();
            }
            catch (Exception ex)
            {
                throw ex;
            }  
        }

        /// <summary>
        /// The history is serialized to JSON text here and returned as a string. The page-method
        /// response then wraps that string once more, so client script must parse the inner JSON
        /// itself.
        /// </summary>
        [WebMethod]
        public static string ConsultaHisticoCongelacion(int factura)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                return JsonConvert.SerializeObject(Empleado_Informacion_Facturacion.HistoricoCongelacion(sess.cdgimnasio, factura));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the reasons configured for the session's gym. The empty list made first is
        /// replaced by the business-layer result.
        /// </summary>
        [WebMethod]
        public static List<gim_motivos> GetMotivos()
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                List<gim_motivos> motivos = new List<gim_motivos>();
                MotivosBLL bll = new MotivosBLL();
                motivos = bll.listadoMotivos(sess.cdgimnasio);
                return motivos;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Client search by partial text within the session gym. getConsultaClienteLike takes the
        /// search text first and the gym second.
        /// </summary>
        [WebMethod]
        public static List<gim_clientes> GetClientsAll(string busqueda)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                List<gim_clientes> clientes = new List<gim_clientes>();
                ClientesBll bll = new ClientesBll();
                clientes = bll.getConsultaClienteLike(busqueda, sess.cdgimnasio);
                return clientes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// User search by partial text. GetUsuariosLike takes the gym first and the text second,
        /// the reverse of the client search above, so argument order matters when editing.
        /// </summary>
        [WebMethod]
        public static List<gim_usuarios> GetEmployeeAll(string busqueda)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                List<gim_usuarios> employee = new List<gim_usuarios>();
                UsuariosBll bll = new UsuariosBll();
                employee = bll.GetUsuariosLike(sess.cdgimnasio, busqueda);
                return employee;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Employee search by partial text, gym first, for picking the commercial person on an
        /// invoice.
        /// </summary>
        [WebMethod]
        public static List<gim_empleados> GetcommercialAll(string busqueda)
        {
            try
            {
                ObjSession sess = new ObjSession();
                sess = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sess == null) throw new Exception("DeadSession");
                List<gim_empleados> commercial = new List<gim_empleados>();
                EmpleadosBll bll = new EmpleadosBll();
                commercial = bll.GetEmployeesListLike(sess.cdgimnasio, busqueda);
                return commercial;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Flat invoice report row. Every property is a string, including amounts (VALOR, IVA,
        /// TOTAL), dates and ages, so values reach consumers as already-formatted text. The
        /// attribute allows binary or session serialization.
        /// </summary>
        [Serializable]
        public class FacturaComp
        {
            public string NUMERO_FACTURA { get; set; }
            public string COD_PLAN { get; set; }
            public string PRODUCTO { get; set; }
            public string DOCUMENTO { get; set; }
            public string CLIENTE { get; set; }
            public string cdgimnasio { get; set; }
            public string FECHA_COMPRA { get; set; }
            public string MES_COMPRA { get; set; }
            public string ANO_COMPRA { get; set; }
            public string FECHA_VENCIMIENTO { get; set; }
            public string FECHA_INICIO { get; set; }
            public string VALOR { get; set; }
            public string IVA { get; set; }
            public string TOTAL { get; set; }
            public string PLAN_TIPO_TARIFA { get; set; }
            public string PLAN_PERTENECE_A { get; set; }
            public string VENDIDO_EN { get; set; }
            public string EMPLEADO { get; set; }
            public string COMERCIAL { get; set; }
            public string ANULADA { get; set; }
            public string FECHA_ANULADA { get; set; }
            public string FINALIZADO { get; set; }
            public string TIPO_VENTA { get; set; }
            public string FACTURA_COMO_SUPO { get; set; }
            public string CLIENTE_FECHA_NACIMIENTO { get; set; }
            public string CLIENTE_EDAD { get; set; }
            public string CLIENTE_FECHA_INGRESO { get; set; }
            public string CLIENTE_DIRECCION { get; set; }
            public string CLIENTE_CORREO { get; set; }
            public string CLIENTE_TELEFONO { get; set; }
            public string CLIENTE_CELULAR { get; set; }
            public string CLIENTE_FAX { get; set; }
            public string CLIENTE_TELEFONO_OFICINA { get; set; }
            public string CLIENTE_TIPO_SANGRE { get; set; }
            public string CLIENTE_SEXO { get; set; }
            public string CLIENTE_SUCURSAL { get; set; }
            public string CLIENTE_COMO_SUPO { get; set; }
            public string CLIENTE_PROFESION { get; set; }
            public string CLIENTE_BARRIO { get; set; }
            public string CLIENTE_HIJOS { get; set; }
            public string CLIENTE_UNIVERSIDAD { get; set; }
            public string CLIENTE_EPS { get; set; }
            public string CLIENTE_HOBBIE_PRINCIPAL { get; set; }
            public string CLIENTE_NIVEL_INGRESOS { get; set; }
            public string CLIENTE_OPCION1 { get; set; }
            public string CLIENTE_OPCION2 { get; set; }
            public string CLIENTE_OPCION3 { get; set; }
            public string NUMERO_DE_ESTRADAS { get; set; }
            public string PROMEDIO_ENTRADAS { get; set; }
            public string FACTURA_RENOVADA { get; set; }
            public string AUTOMATIZACION { get; set; }
            public string BOLSA_DE_DINERO { get; set; }
            public string RESOLUCION { get; set; }
            public string OBSERVACIONES { get; set; }
            public string DEBITO_AUTOMATICO { get; set; }
            public string FORMAS_DE_PAGO { get; set; }
            public string dias_v { get; set; }
            public string CLASIFICACION_PLAN { get; set; }

        }

        /// <summary>
        /// Compact invoice row: integer identifiers, dates as text, and two flags for whether the
        /// client was notified and whether the invoice was voided.
        /// </summary>
        public class Factura
        {
            public int id { get; set; }
            public int numero { get; set; }
            public int codigoPlan { get; set; }
            public string Producto { get; set; }
            public string documento { get; set; }
            public string nombre { get; set; }
            public string fechaCompra { get; set; }
            public string fechaVcto { get; set; }
            public bool Avisado { get; set; }
            public string fechaInicio { get; set; }
            public bool Anulado { get; set; }
        }

        /// <summary>
        /// Selectable branch entry; actual is text, not a bool, so whatever marks the current
        /// branch is a string value.
        /// </summary>
        public class Sucursal
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string actual { get; set; }
        }

        /// <summary>
        /// Plan price entry with amounts as strings. valor and ValoR are separate properties
        /// because C# names are case-sensitive, so both must be set on purpose.
        /// </summary>
        public class Planes
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string ivatotal { get; set; }
            public string ValoR { get; set; }
        }

        /// <summary>
        /// Product price entry shaped like Planes, plus cantini and cantfin as text.
        /// </summary>
        public class Productos
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string ivatotal { get; set; }
            public string ValoR { get; set; }
            public string cantini { get; set; }
            public string cantfin { get; set; }
        }

        /// <summary>
        /// Commercial entry returned by cargarComerciales, holding the person's family group,
        /// group, subgroup and discount as text.
        /// </summary>
        public class ClienteGen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }
        }

        public class FamilyGroupDetail
        {
            public string identification { get; set; }
            public string nombre { get; set; }
        }

        /// <summary>
        /// Selectable payment method, shaped like Sucursal.
        /// </summary>
        public class FormadePago
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string actual { get; set; }
        }

        /// <summary>
        /// Result of DescuentosUsuario, which fills usuario, tipo, permiso and getusuariodescCC;
        /// mot and motivo are left null there. tipo and permiso carry "SI" or "NO".
        /// </summary>
        public class Descuentos
        {
            public string usuario { get; set; }
            public string tipo { get; set; }
            public string mot { get; set; }
            public string motivo { get; set; }
            public string permiso { get; set; }
            public string getusuariodescCC { get; set; }
        }

        /// <summary>
        /// Row returned by CargarDatosGenerados, with dates, days to expiry, plan, invoice and
        /// resolution all as text.
        /// </summary>
        public class DatosGenCliente
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            public string resolucion { get; set; }
        }

        public partial class DatosFactura
        {
            public string identificacion { get; set; }
            public string mail { get; set; }
            /// <summary>
            /// dias_v is a public field rather than a property and a double rather than a string.
            /// Serializers that read only properties would leave it out, while Newtonsoft and
            /// JavaScriptSerializer include public fields.
            /// </summary>
            public double dias_v;
            public string nombre_cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string grupof { get; set; }
            public string grupo { get; set; }
        }
    }
}
