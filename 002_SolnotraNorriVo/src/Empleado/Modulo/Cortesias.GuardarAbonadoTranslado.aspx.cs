/*
 * Records the transfer of a courtesy plan to a new holder as a page method. It reads the employee
 * session and the first element of the posted JSON array, and looks up the plan to work out the
 * available tickets. It inserts a new special user-plan row, then finds the original courtesy by
 * its invoice number and closes it. Next it writes one detail row per product, linked to that
 * courtesy number. For a client or employee without a login it creates one, and it returns the
 * courtesy number.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System.Data;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Static and callable from client script, so no page instance or view state exists here;
        /// the session and the JSON string are the only inputs.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string guardarAbonadoTranslado(string Jsondato)
        {
            // The freshly created ObjSession is replaced by the session value at once. A missing
            // "Empleado" entry gives null, and the caller receives the "DeadSession" exception
            // before anything is read or written.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            // Every business object below is built with the session's cdgimnasio, so all reads and
            // writes are scoped to the logged-in employee's gym.
            PlanesUsuarioEspecialBll obj = new PlanesUsuarioEspecialBll(objsession.cdgimnasio);
            gim_planes_usuario_especiales entity = new gim_planes_usuario_especiales();

            // Jsondato must be a JSON array, and only element 0 is ever used. Properties are bound
            // dynamically, so a missing or mistyped field fails at runtime on access or
            // conversion, not at compile time.
            dynamic data = JsonConvert.DeserializeObject(Jsondato);
            Int32 intidplan = Convert.ToInt32(data[0].idPlan);
            int intvaltiquetes = 0;

            PlanesBll objplan = new PlanesBll(objsession.cdgimnasio);
            gim_planes plan = new gim_planes();
            // The plan is read before any write. A null result would throw on the pla_tipo access
            // just below, leaving nothing stored.
            plan = objplan.GetPlanByIdPlan(intidplan, objsession.cdgimnasio);

            // Tickets depend on plan type. For "M", subtype "D" takes pla_cantidad and subtype "M"
            // gives 0; type "T" takes pla_cantidad; any other type keeps 0. Example: a "T" plan
            // with pla_cantidad 10 gives 10 available tickets.
            if (plan.pla_tipo == "M")
            {
                if (plan.pla_tipoMensualidad == "D")
                {
                    intvaltiquetes = (int)plan.pla_cantidad;
                }
                if (plan.pla_tipoMensualidad == "M")
                {
                    intvaltiquetes = 0;
                }
            }
            else if (plan.pla_tipo == "T")
            {
                intvaltiquetes = (int)plan.pla_cantidad;
            }

            // The purchase date is server time, while the start and end dates come from the
            // client's fechaInicio and fechaFinal.
            entity.plusu_fecha_compra = DateTime.Now;
            entity.plusu_identifi_cliente = data[0].identificacion;
            entity.plusu_codigo_plan = data[0].idPlan;
            entity.plusu_tiq_disponible = intvaltiquetes;
            entity.plusu_fecha_vcto = Convert.ToDateTime(data[0].fechaFinal.Value);
            // The description carries the client's observations together with the original
            // courtesy number and trasladoPlancc, so the new row records where it was transferred
            // from.
            entity.plusu_descripc_anulada = data[0].observaciones + " TRASLADO DE LA CORTESIA: " + data[0].numeroFactura + " CLIENTE: " + data[0].trasladoPlancc;
            entity.plusu_fecha_inicio = Convert.ToDateTime(data[0].fechaInicio.Value);
            // The change counter is the client's count plus one: cantidadCambio 2 is stored as 3.
            entity.numero_Cambio = data[0].cantidadCambio + 1;
            entity.plusu_descuento = 0;
            entity.plusu_usuario = objsession.IdentificacionUsuario;
            entity.plusu_est_impreso = false;
            entity.plusu_est_copia = false;
            entity.plusu_est_anulada = false;
            entity.plusu_avisado = false;

            // Value and tax are taken as sent by the client; nothing here recomputes them from the
            // plan.
            entity.plusu_valor = data[0].subTotal;
            entity.plusu_sucursal = objsession.IdSucursal;

            entity.plusu_valor_iva = data[0].iva;
            entity.plusu_cantidad = 1;
            entity.plusu_dias_congelados = 0;
            entity.plusu_modificado = 1;
            entity.plusu_sede = 0;
            // pla_can_tiq_spi is read through .Value without a check, so the plan must carry this
            // value for the insert to proceed.
            entity.plusu_intcantidadtotaltiquetes = plan.pla_can_tiq_spi.Value;
            entity.plusu_intfkSucursalPlan = data[0].idSucursalPlan;
            entity.plusu_fkdia_codigo = 0;
            entity.plusu_bitAbonado = false;
            entity.plusu_bitBolsaDinero = false;
            entity.plusu_empresasclientes = "";
            // In the money-bag case the titular invoice and DIAN code come from idFactura and
            // numRes. Subtotal plus tax must not exceed the first row's valorAbonados: subtotal
            // 100 and iva 19 give 119, which against a balance of 100 throws.
            if (entity.plusu_bitBolsaDinero == true)
            {
                Int32 intNumFact = Convert.ToInt32(data[0].idFactura.Value);
                Int32 intidFacturaplan = Convert.ToInt32(data[0].numRes.Value);

                entity.plusu_numero_fact_titular = intNumFact;
                entity.plusu_fkdia_codigo = intidFacturaplan;

                DataTable valoresBD = new DataTable();
                PlanesUsuarioBll objplanes = new PlanesUsuarioBll(objsession.cdgimnasio);
                valoresBD = objplanes.obtenerValoresBolsaDinero(objsession.cdgimnasio, intNumFact, intidFacturaplan);
                double ValorTotalFactura = data[0].subTotal + data[0].iva;
                double dlValValorAboDis = Convert.ToDouble(valoresBD.Rows[0]["valorAbonados"]);
                if (ValorTotalFactura > dlValValorAboDis)
                {
                    throw new Exception("El valor del plan excede el saldo que tiene disponible. ");
                }
            }
            else
            {
                // Otherwise the titular invoice is the original courtesy number, the DIAN code
                // stays 0 and the company NIT comes from the client.
                entity.plusu_numero_fact_titular = data[0].numeroFactura;
                entity.plusu_fkdia_codigo = 0;
                entity.plusu_empresasclientes = data[0].nitEmpresa;
            }

            entity.plusu_comercial = data[0].idcomercial;
            entity.plusu_strAutorizacion = "";
            entity.bool_modificado_replica = true;
            entity.plusu_puntosdisponibles = 0;
            entity.cdgimnasio = objsession.cdgimnasio;

            // numeroCortesia stays empty unless the original courtesy is found. It is both the
            // return value and the gate for the detail rows and the login creation.
            string numeroCortesia = "";
            // The new row is inserted first and the original is looked up afterwards, so a failed
            // lookup still leaves the new row stored.
            if (obj.InsertPlanUsuarioEsp2(entity))
            {
                gim_planes_usuario_especiales gp = new gim_planes_usuario_especiales();
                // numeroFactura must convert to an integer here and, further down, to the integer
                // courtesy key on each detail row.
                gp = obj.GetPlanByNumFacturaGym(Convert.ToInt32(data[0].numeroFactura.Value), objsession.cdgimnasio);
                if (gp != null)
                {
                    // The original courtesy is marked as notified and its expiry set to now, so it
                    // ends at the moment of transfer.
                    gp.plusu_avisado = true;
                    gp.plusu_fecha_vcto = DateTime.Now;
                    obj.Update(gp);
                    numeroCortesia = data[0].numeroFactura.Value;
                    if (numeroCortesia != "")
                    {
                        if (data[0].DetalleProductos.Count > 0)
                        {
                            for (int i = 0; i < data[0].DetalleProductos.Count; i++)
                            {
                                // Each field is read through .Value, converted to string and
                                // trimmed, then parsed. A product without one of these properties
                                // throws at this point.
                                string strcodigo = data[0].DetalleProductos[i].codigo.Value.ToString().Trim();
                                string strtipoProducto= data[0].DetalleProductos[i].tipoProducto.Value.ToString().Trim();
                                string iva = data[0].DetalleProductos[i].iva.Value.ToString().Trim();
                                string valorUnitario = data[0].DetalleProductos[i].valorUnitario.Value.ToString().Trim();
                                string cantidadVenta = data[0].DetalleProductos[i].Cantidad.Value.ToString().Trim();
                                string total = data[0].DetalleProductos[i].Total.Value.ToString().Trim();
                                string strPorcentajeIva = data[0].DetalleProductos[i].porcentajeIva.Value.ToString().Trim();
                                int cdgimnasio = objsession.cdgimnasio;

                                int cliIdentificacion = Convert.ToInt32(numeroCortesia);
                                // Every "P" is removed before parsing, so "P15" becomes 15. An
                                // empty porcentajeIva counts as 0, and a tipoProducto containing
                                // "Plan" is stored as "PLAN", anything else as "COBRO ADICIONAL".
                                string codigoProducto = strcodigo.Replace("P", "");
                                int Codigo_producto = Convert.ToInt32(codigoProducto);
                                int porcentajeIva = Convert.ToInt32((strPorcentajeIva==""?"0": strPorcentajeIva));
                                Double Iva_Venta = Convert.ToDouble(iva);
                                Double valor = Convert.ToDouble(valorUnitario);
                                Int32 Cantidad_venta = Convert.ToInt32(cantidadVenta);
                                Double valorTotal = Convert.ToDouble(total);
                                string Tipo = strtipoProducto.Contains("Plan") ? "PLAN" : "COBRO ADICIONAL";

                                #region Insertar
                                gim_cobros_adicionales obj2 = new gim_cobros_adicionales();
                                CobrosAdicionalesBll cb = new CobrosAdicionalesBll(objsession.cdgimnasio);
                                bool estado= true;
                                if (estado == true)
                                {
                                    CobroFacturaEspeciales us = new CobroFacturaEspeciales(cdgimnasio);
                                    gim_planes_usuario_especiales_Detalle c = new gim_planes_usuario_especiales_Detalle();

                                    // Detail rows link to the courtesy through
                                    // Numero_Cortesia_Abonado, holding the courtesy number rather
                                    // than a client identification.
                                    c.Numero_Cortesia_Abonado = cliIdentificacion;
                                    c.Total = Convert.ToDouble(valorTotal);
                                    c.Tipo_producto = Tipo;
                                    c.Codigo_producto = Codigo_producto;
                                    c.ValorUnitario = Convert.ToDouble(valor);
                                    c.Iva_Venta = Convert.ToDouble(Iva_Venta);
                                    c.cantidad_venta = Convert.ToInt32(Cantidad_venta);
                                    c.intSucursal = objsession.IdSucursal;
                                    // The DIAN code follows the entity, with 0 when it is null; on
                                    // the path without the money bag it is always 0.
                                    c.intCodigo_DIAN = (!entity.plusu_fkdia_codigo.HasValue ? 0 : entity.plusu_fkdia_codigo).Value;
                                    c.bits_replica = "1111111111111111111111111111";
                                    c.cdgimnasio = cdgimnasio;
                                    c.porcentajeIva = Convert.ToInt32(porcentajeIva);
                                    // A failed insert is rethrown with the inner exception's text
                                    // appended. Rows written earlier in this method are not undone
                                    // here.
                                    try
                                    {
                                        us.InsertCobroFacturaEspeciales(c); //Metodo de registrar
                                    }
                                    catch (Exception es)
                                    {
                                        throw new Exception("Error, No se pudo insertar el registro " + es);
                                    }
                                }
                                #endregion Insertar
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the original courtesy cannot be found after the new row was
                    // already inserted.
                    throw new Exception("Error, No se pudo realizar el traslado.");
                }
            }
            else
            {
                // The insert reported failure, so nothing after it runs and no detail rows or
                // logins are created.
                throw new Exception("Error, No se pudo insertar el registro");
            }

            if (numeroCortesia != "")
            {
                // Logins are created only after a completed transfer and never for "Visitante".
                // "Cliente" searches clients, and any other type searches employees.
                if (data[0].txtTipo != "Visitante")
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll cli = new ClientesBll(objsession.cdgimnasio);

                    EmpleadosBll aux = new EmpleadosBll(objsession.cdgimnasio);
                    gim_empleados empl = new gim_empleados();

                    string codCli = data[0].identificacion;
                    if (data[0].txtTipo == "Cliente")
                    {
                        cliente = cli.GetClienteByIdentificacionYGym(codCli, objsession.cdgimnasio);
                        if (cliente != null)
                        {
                            UsuariosBll fact = new UsuariosBll(objsession.cdgimnasio);
                            gim_usuarios usu = new gim_usuarios();
                            usu = fact.GetUsuarioByIdentificacion(cliente.cli_identifi);
                            // A login is added only when none exists for that identification. The
                            // username is the mail, the password is CryptoMD5 of the
                            // identification, and the profile is 2 for a client.
                            if (usu == null)
                            {
                                string txttipo = data[0].txtTipo;
                                CryptoMD5 encrip = new CryptoMD5();
                                gim_usuarios gimusuario = new gim_usuarios
                                {
                                    //txttipo = "Cliente" 2 : "Empleado" 1
                                    usu_documento = cliente.cli_identifi,
                                    usu_usuario = cliente.cli_mail,
                                    usu_contrasena = encrip.GetMD5(cliente.cli_identifi),
                                    usu_perfil = txttipo== "Cliente" ? 2 : 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido,
                                    email = cliente.cli_mail,
                                    estado = "Activo"
                                };
                                gim_usuarios GimUsuario = gimusuario;
                                fact.Insert(GimUsuario, objsession.cdgimnasio);
                            }
                        }
                    }
                    else
                    {
                        // Employees get the same kind of login, built from their own mail,
                        // identification and names, always with profile 1.
                        empl = aux.GetEmpleadoByIdentificacion(codCli, objsession.cdgimnasio);
                        if (empl != null)
                        {
                            UsuariosBll fact = new UsuariosBll(objsession.cdgimnasio);
                            gim_usuarios usu = new gim_usuarios();
                            usu = fact.GetUsuarioByIdentificacion(empl.emp_identifi);
                            if (usu == null)
                            {
                                CryptoMD5 encrip = new CryptoMD5();
                                gim_usuarios gimusuario = new gim_usuarios
                                {
                                    usu_documento = empl.emp_identifi,
                                    usu_usuario = empl.emp_mail,
                                    usu_contrasena = encrip.GetMD5(empl.emp_identifi),
                                    usu_perfil = 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = empl.emp_nombre + " " + empl.emp_primer_apellido + " " + empl.emp_segundo_apellido,
                                    email = empl.emp_mail,
                                    estado = "Activo"
                                };
                                gim_usuarios GimUsuario = gimusuario;
                                fact.Insert(GimUsuario, objsession.cdgimnasio);
                            }
                        }
                    }
                }
            }
            // Returns the transferred courtesy's number. An exception thrown anywhere above
            // replaces this return value.
            return numeroCortesia;
        }
    }
}
