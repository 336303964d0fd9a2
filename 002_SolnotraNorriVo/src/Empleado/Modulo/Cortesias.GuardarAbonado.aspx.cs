/*
 * Records a courtesy plan sale sent by the browser as a JSON array and returns its courtesy number
 * as text. It reads the employee from session, loads the chosen plan to work out the ticket count,
 * and fills a gim_planes_usuario_especiales record from the request's first element and the
 * session. It stores that record through PlanesUsuarioEspecialBll under a number from
 * getConsecutivoCortesia. Each product line is then written as a detail row carrying that number,
 * and inventory-controlled extra charges get their sold count raised. Last, when the buyer is not
 * a visitor, it creates a login user for the matching client or employee if none exists.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Page method called from script. Only element 0 of the JSON array is read; any further
        /// elements are ignored. All failures surface as exceptions, whose message text is what the
        /// caller receives.
        /// </summary>
        [WebMethod]
        public static string guardarAbonado(string Jsondato)
        {
            global::NorriVo.Core.Session.ObjSession objSessionEmpl = new global::NorriVo.Core.Session.ObjSession();
            // The "Empleado" session entry supplies the gym code, branch and user identification
            // used by every later read and write, so nothing may run before this check.
            objSessionEmpl = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSessionEmpl == null)
            {
                // Stops before any database work when the session has expired; "DeadSession" is
                // the message the caller gets.
                throw new Exception("DeadSession");
            }

            PlanesUsuarioEspecialBll objBussines = new PlanesUsuarioEspecialBll(objSessionEmpl.cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes_usuario_especiales ObjPlan = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();
            // The result is dynamic, so Response[0] fields are bound at run time: a wrong property
            // name or a field of an unexpected type fails only when the line that uses it runs.
            dynamic Response = JsonConvert.DeserializeObject(Jsondato);
            // idPlan is converted here for the plan lookup but is stored again from the raw JSON
            // value in plusu_codigo_plan below.
            int idPlan = Convert.ToInt32(Response[0].idPlan);
            int cantidadTiquetes = 0;

            PlanesBll pb = new PlanesBll(objSessionEmpl.cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes gfg = new global::NorriVo.Core.DAL.gim_planes();
            gfg = pb.GetPlanByIdPlan(idPlan, objSessionEmpl.cdgimnasio);
            // Ticket count by plan kind: type "M" with monthly kind "D" takes pla_cantidad, type
            // "M" with monthly kind "M" gets 0, type "T" takes pla_cantidad, and any other type
            // keeps 0. Example: a "T" plan with pla_cantidad 10 gives 10 tickets. The (int) cast
            // throws if pla_cantidad is null in the cases that read it.
            if (gfg.pla_tipo == "M")
            {
                if (gfg.pla_tipoMensualidad == "D")
                {
                    cantidadTiquetes = (int)gfg.pla_cantidad;
                }
                if (gfg.pla_tipoMensualidad == "M")
                {
                    cantidadTiquetes = 0;
                }
            }
            else
            {
                if (gfg.pla_tipo == "T")
                {
                    cantidadTiquetes = (int)gfg.pla_cantidad;
                }
            }

            // Purchase time is the server clock, not a value from the request.
            ObjPlan.plusu_fecha_compra = DateTime.Now;
            ObjPlan.plusu_identifi_cliente = Response[0].identificacion;
            ObjPlan.plusu_codigo_plan = Response[0].idPlan;
            // Plan code 999 is handled apart in this and the following assignments: no available
            // tickets, expiry and start set to the current moment, total tickets 0 and the plan
            // branch taken from the session.
            ObjPlan.plusu_tiq_disponible = Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? 0 : cantidadTiquetes;
            ObjPlan.plusu_fecha_vcto = Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? DateTime.Now : Convert.ToDateTime(Response[0].fechaFinal.Value);
            ObjPlan.plusu_descripc_anulada = Response[0].observaciones;
            // An empty fechaInicio falls back to the current time; a missing fechaInicio field
            // fails on .Value instead.
            DateTime fechaI = Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? DateTime.Now.Date : Convert.ToDateTime(Response[0].fechaInicio.Value != "" ? Response[0].fechaInicio.Value : DateTime.Now.ToString());

            // A start date in the past is moved forward to today, so a request whose start is two
            // days ago is stored as starting today; future starts are kept.
            if (fechaI.Date < DateTime.Now.Date)
                fechaI = DateTime.Now.Date;

            // For code 999 the start keeps the current time of day, while other plans start at
            // midnight of fechaI when it was clamped, or at the request's time otherwise.
            ObjPlan.plusu_fecha_inicio = Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? DateTime.Now : Convert.ToDateTime(fechaI);
            ObjPlan.numero_Cambio = 0;
            ObjPlan.plusu_descuento = 0;
            ObjPlan.plusu_usuario = objSessionEmpl.IdentificacionUsuario;
            ObjPlan.plusu_est_impreso = false;
            ObjPlan.plusu_est_copia = false;
            ObjPlan.plusu_est_anulada = false;
            ObjPlan.plusu_avisado = false;
            // plusu_valor and plusu_valor_iva take the request's subTotal and iva as sent; no
            // price is recalculated from the plan.
            ObjPlan.plusu_valor = Response[0].subTotal;
            ObjPlan.plusu_sucursal = objSessionEmpl.IdSucursal;
            ObjPlan.plusu_valor_iva = Response[0].iva;
            ObjPlan.plusu_cantidad = Response[0].cantidad;
            ObjPlan.plusu_dias_congelados = 0;
            ObjPlan.plusu_modificado = 1;
            ObjPlan.plusu_sede = objSessionEmpl.IdSucursal;
            // For any plan other than 999 this reads pla_can_tiq_spi.Value, which throws when the
            // plan has no value stored there.
            ObjPlan.plusu_intcantidadtotaltiquetes = Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? 0 : gfg.pla_can_tiq_spi.Value;
            // For non-999 plans the plan branch is idSucursalPlan from the request, cast to int; a
            // missing or non-numeric value makes this cast fail.
            ObjPlan.plusu_intfkSucursalPlan = (int)(Convert.ToInt32(ObjPlan.plusu_codigo_plan) == 999 ? objSessionEmpl.IdSucursal : Response[0].idSucursalPlan);
            ObjPlan.plusu_fkdia_codigo = 0;
            // Marked false here, while the guardarAbonado of Empleado_Modulo_Abonados marks its
            // records true; this flag keeps courtesies apart from that method's records.
            ObjPlan.plusu_bitAbonado = false;
            ObjPlan.plusu_bitBolsaDinero = false;
            ObjPlan.plusu_empresasclientes = "";

            if (ObjPlan.plusu_bitBolsaDinero == true)
            {
                int dIndice = Convert.ToInt32(Response[0].idFactura.Value);
                int dCdgDian = Convert.ToInt32(Response[0].numRes.Value);
                ObjPlan.plusu_numero_fact_titular = dIndice;
                ObjPlan.plusu_fkdia_codigo = dCdgDian;
                DataTable dtbConsulta = new DataTable();
                PlanesUsuarioBll objBLL = new PlanesUsuarioBll(objSessionEmpl.cdgimnasio);
                dtbConsulta = objBLL.obtenerValoresBolsaDinero(objSessionEmpl.cdgimnasio, dIndice, dCdgDian);

                double dPlanValor = Response[0].subTotal + Response[0].iva;
                double dValorAbonado = Convert.ToDouble(dtbConsulta.Rows[0]["valorAbonados"]);

                if (dPlanValor > dValorAbonado)
                {
                    throw new Exception("El valor del plan excede el saldo que tiene disponible. ");
                }
            }
            else
            {
                // No titular invoice or DIAN code is linked, and the client company identifier
                // nitEmpresa is copied from the request.
                ObjPlan.plusu_numero_fact_titular = 0;
                ObjPlan.plusu_fkdia_codigo = 0;
                ObjPlan.plusu_empresasclientes = Response[0].nitEmpresa;
            }
            
            // The salesperson id comes straight from the request without a lookup.
            ObjPlan.plusu_comercial = Response[0].idcomercial;
            ObjPlan.plusu_strAutorizacion = "";
            ObjPlan.bool_modificado_replica = true;
            ObjPlan.plusu_puntosdisponibles = 0;
            ObjPlan.cdgimnasio = objSessionEmpl.cdgimnasio;
            // The courtesy number is taken before the insert; it becomes the stored invoice
            // number, the value returned to the caller and the Numero_Cortesia_Abonado of every
            // detail row.
            ObjPlan.plusu_numero_fact = objBussines.getConsecutivoCortesia(objSessionEmpl.cdgimnasio);
            ObjPlan.plusu_usuario = objSessionEmpl.IdentificacionUsuario;
            string impresion1 = "";

            // When the insert reports false, nothing else is written and a generic exception is
            // thrown.
            if (objBussines.InsertPlanUsuarioEsp2(ObjPlan))
            {                
                // impresion1 carries the courtesy number as text and gates both the detail loop
                // and the user-account step further down.
                impresion1 = ObjPlan.plusu_numero_fact.ToString();
                if (impresion1 != "")
                {
                    // DetalleProductos must be present in the request; each entry becomes one
                    // detail row, in array order.
                    if (Response[0].DetalleProductos.Count > 0)
                    {
                        for (int indice = 0; indice < Response[0].DetalleProductos.Count; indice++)
                        {
                            // Every product field is read as text, trimmed and converted later; a
                            // null field fails on .Value.
                            string codigoProductoPack = Response[0].DetalleProductos[indice].codigo.Value.ToString().Trim();
                            string tipoProducto = Response[0].DetalleProductos[indice].tipoProducto.Value.ToString().Trim();
                            int pcdgimnasio = objSessionEmpl.cdgimnasio;
                            // The code loses every "P", so "P12" becomes "12"; the rest must then
                            // parse as an integer for Codigo_producto.
                            string codigoProducto = codigoProductoPack.Replace("P", "");
                            string ivaProducto = Response[0].DetalleProductos[indice].iva.Value.ToString().Trim();
                            string valorUnitario = Response[0].DetalleProductos[indice].valorUnitario.Value.ToString().Trim();
                            string cantidadProducto = Response[0].DetalleProductos[indice].Cantidad.Value.ToString().Trim();
                            string totalProducto = Response[0].DetalleProductos[indice].Total.Value.ToString().Trim();
                            string cadenaIva = Response[0].DetalleProductos[indice].porcentajeIva.Value.ToString().Trim();
                            gim_cobros_adicionales cob = new gim_cobros_adicionales();
                            CobrosAdicionalesBll cobb = new CobrosAdicionalesBll(objSessionEmpl.cdgimnasio);
                            // inicial holds the extra charge's initial stock and decides below
                            // whether inventory is tracked.
                            int inicial = 0;
                            #region Control Planes vs Cobros Adicionales

                            CobroFacturaEspeciales pFacturaYpuntoVentaEspecial = new CobroFacturaEspeciales(pcdgimnasio);
                            gim_planes_usuario_especiales_Detalle c = new gim_planes_usuario_especiales_Detalle();
                            c.Numero_Cortesia_Abonado = Convert.ToInt32(impresion1);
                            c.Total = Convert.ToDouble(totalProducto);
                            // Any type text containing "Plan" is stored as "PLAN" and skips the
                            // inventory step; everything else is stored as "COBRO ADICIONAL".
                            c.Tipo_producto = tipoProducto.Contains("Plan") ? "PLAN" : "COBRO ADICIONAL";
                            c.Codigo_producto = Convert.ToInt32(codigoProducto);
                            c.ValorUnitario = Convert.ToDouble(valorUnitario);
                            c.Iva_Venta = Convert.ToDouble(ivaProducto);
                            c.cantidad_venta = Convert.ToInt32(cantidadProducto);
                            c.intSucursal = objSessionEmpl.IdSucursal;
                            // The detail row reuses the header's DIAN code, 0 when it is null.
                            c.intCodigo_DIAN = ObjPlan.plusu_fkdia_codigo == null ? 0 : ObjPlan.plusu_fkdia_codigo.Value;
                            c.bits_replica = "1111111111111111111111111111";
                            c.cdgimnasio = pcdgimnasio;
                            // An empty IVA percentage is stored as 0; any other text must parse as
                            // an integer.
                            c.porcentajeIva = Convert.ToInt32(cadenaIva == "" ? "0" : cadenaIva);
                            try
                            {
                                // The detail row is written before the inventory update. If either
                                // fails, the exception is wrapped with its text, and the header
                                // and earlier detail rows already written are not undone by this
                                // method.
                                pFacturaYpuntoVentaEspecial.InsertCobroFacturaEspeciales(c);
                                if (!tipoProducto.Contains("Plan"))
                                {
                                    cob = cobb.GetCobroAdicionalByIdCobro(Convert.ToInt32(codigoProducto), pcdgimnasio, objSessionEmpl.IdSucursal);
                                    if (cob != null)
                                    {
                                        // Only extra charges with an initial quantity above zero
                                        // are stock-controlled; a null quantity counts as 0 and
                                        // the sold count is then left alone.
                                        inicial = cob.cant_inicial == null ? 0 : Convert.ToInt32(cob.cant_inicial);
                                        if (inicial > 0)
                                        {
                                            // Solo mira si el producto se debe controlar por el inventario
                                            cobb.ActualizarCobroadicionalVendidos(Convert.ToInt32(codigoProducto), pcdgimnasio, objSessionEmpl.IdSucursal, Convert.ToInt32(cantidadProducto), true);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Error, No se pudo insertar el registro " + ex);
                            }
                            #endregion
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Error, No se pudo insertar el registro");
            }
            if (impresion1 != "")
            {
                #region Creacion Terceros

                // Visitors never get a login user; any tipo other than "Cliente" and "Visitante"
                // is looked up as an employee.
                if (Response[0].txtTipo != "Visitante")
                {
                    global::NorriVo.Core.DAL.gim_clientes Cliente = new global::NorriVo.Core.DAL.gim_clientes();
                    ClientesBll pp = new ClientesBll(objSessionEmpl.cdgimnasio);
                    EmpleadosBll emp = new EmpleadosBll(objSessionEmpl.cdgimnasio);
                    global::NorriVo.Core.DAL.gim_empleados Empleado = new global::NorriVo.Core.DAL.gim_empleados();
                    string ids = Response[0].identificacion;
                    if (Response[0].txtTipo == "Cliente")
                    {
                        // A user is created only when the client exists for this gym and no user
                        // already has the same identification, so repeated sales to the same
                        // client create it once.
                        Cliente = pp.GetClienteByIdentificacionYGym(ids, objSessionEmpl.cdgimnasio);
                        if (Cliente != null)
                        {
                            UsuariosBll u = new UsuariosBll(objSessionEmpl.cdgimnasio);
                            global::NorriVo.Core.DAL.gim_usuarios usuarioExistente = new global::NorriVo.Core.DAL.gim_usuarios();
                            usuarioExistente = u.GetUsuarioByIdentificacion(Cliente.cli_identifi);
                            if (usuarioExistente == null)
                            {
                                string gym = Response[0].txtTipo;
                                global::NorriVo.Core.Helpers.CryptoMD5 m = new global::NorriVo.Core.Helpers.CryptoMD5();
                                global::NorriVo.Core.DAL.gim_usuarios edit = new global::NorriVo.Core.DAL.gim_usuarios
                                {
                                    // The login name and email are the client's mail, and the
                                    // profile is 2 because gym here always holds "Cliente"; the
                                    // display name joins names and both surnames with spaces.
                                    usu_documento = Cliente.cli_identifi,
                                    usu_usuario = Cliente.cli_mail,
                                    usu_contrasena = m.GetMD5(Cliente.cli_identifi),
                                    usu_perfil = (gym == "Cliente") ? 2 : 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = Cliente.cli_nombres + " " + Cliente.cli_primer_apellido + " " + Cliente.cli_segundo_apellido,
                                    email = Cliente.cli_mail,
                                    estado = "Activo"
                                };
                                global::NorriVo.Core.DAL.gim_usuarios usuarioNuevo = edit;
                                // The new user is saved under the session gym code.
                                u.Insert(usuarioNuevo, objSessionEmpl.cdgimnasio);
                            }
                        }
                    }
                    else
                    {
                        // Employees are matched by identification within the session gym, and the
                        // user gets profile 1.
                        Empleado = emp.GetEmpleadoByIdentificacion(ids, objSessionEmpl.cdgimnasio);
                        if (Empleado != null)
                        {
                            UsuariosBll u = new UsuariosBll(objSessionEmpl.cdgimnasio);
                            global::NorriVo.Core.DAL.gim_usuarios usuarioExistente = new global::NorriVo.Core.DAL.gim_usuarios();
                            usuarioExistente = u.GetUsuarioByIdentificacion(Empleado.emp_identifi);
                            if (usuarioExistente == null)
                            {
                                global::NorriVo.Core.Helpers.CryptoMD5 m = new global::NorriVo.Core.Helpers.CryptoMD5();
                                global::NorriVo.Core.DAL.gim_usuarios edit = new global::NorriVo.Core.DAL.gim_usuarios
                                {
                                    usu_documento = Empleado.emp_identifi,
                                    usu_usuario = Empleado.emp_mail,
                                    usu_contrasena = m.GetMD5(Empleado.emp_identifi),
                                    usu_perfil = 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = Empleado.emp_nombre + " " + Empleado.emp_primer_apellido + " " + Empleado.emp_segundo_apellido,
                                    email = Empleado.emp_mail,
                                    estado = "Activo"
                                };
                                global::NorriVo.Core.DAL.gim_usuarios usuarioNuevo = edit;
                                u.Insert(usuarioNuevo, objSessionEmpl.cdgimnasio);
                            }
                        }
                    }
                }
                #endregion
            }
            // Returns the courtesy number text; failed inserts never reach this line because they
            // throw.
            return impresion1;
        }
    }
}
