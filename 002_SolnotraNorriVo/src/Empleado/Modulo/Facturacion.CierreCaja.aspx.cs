/*
 * Closes a cash register session (cuadre de caja) for the employee in session, in one page method
 * called with JSON strings and numeric text from the client. It first loads the stored register
 * row and overwrites its closing totals and closing time. Only after CuadreCajaBLL accepts that
 * update does it insert one detail row per other-payment entry and one per cash-denomination
 * entry, each tagged "Cierre" and linked to the same idCuadreCaja. Failures to parse the numbers
 * or to read the JSON surface as exceptions; a rejected update yields false.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using MercadoPago;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Openpay;
using Openpay.Entities;
using Openpay.Entities.Request;
using Suprema;
using System;
using System.Data.Linq;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        #region Metodo Post

        [WebMethod]
        public static bool guardarCierreCaja(string idCuadreCaja, string JSON_DatosReconteoOtros, string JSON_DatosReconteoEfectivo, string nombreComercial,
            string idcomercial, string fechaCierreCaja, string saldoCajaCierre, string saldoEfectivoCierre, string saldoOtrosCierre)
        {
            // The method is static, so the employee session is read through HttpContext.Current;
            // with no "Empleado" entry the call ends at once with the "DeadSession" exception,
            // before any parsing or database work.
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) { throw new Exception("DeadSession"); }

            // Both payloads are parsed into dynamic objects, so the property names used below
            // (idFormaPago, valor, IdDenominacion, cantidad, Subtotal) must match the client's
            // JSON exactly, or the member access fails at run time.
            dynamic datosOtrosCliente = JsonConvert.DeserializeObject(JSON_DatosReconteoOtros);
            dynamic datosEfectivoCliente = JsonConvert.DeserializeObject(JSON_DatosReconteoEfectivo);

            CuadreCajaBLL objCuadreCaja = new CuadreCajaBLL(ObjSession.cdgimnasio);
            tbl_Caja_Empleado ObjCaja = new tbl_Caja_Empleado();
            tbl_Caja_Detalle_OtrosPagos ObjOtrosPagos = new tbl_Caja_Detalle_OtrosPagos();
            tbl_Caja_Detalle_Efectivo ObjDetalleEfectivo = new tbl_Caja_Detalle_Efectivo();

            // The existing register row is loaded first so that the update below carries its other
            // columns unchanged; only the three totals and the closing time are replaced.
            ObjCaja = objCuadreCaja.consultarDatosCajaByIdcuadreCaja(ObjSession.cdgimnasio, Convert.ToInt32(idcomercial), Convert.ToInt32(idCuadreCaja));

            // The totals arrive as text and are converted with the server's current culture, so a
            // value such as "1500.50" is read according to that culture's decimal separator.
            ObjCaja.totalCierreApertura = Convert.ToDouble(saldoCajaCierre);
            ObjCaja.totalEfectivoCierre = Convert.ToDouble(saldoEfectivoCierre);
            ObjCaja.totalOtrosMediosPago = Convert.ToDouble(saldoOtrosCierre);
            ObjCaja.fechaCierreCaja = DateTime.Now;

            // Detail rows are written only after the closing update succeeds; if it fails, nothing
            // is inserted and the method returns false.
            if (objCuadreCaja.actualizarCajaCierre(ObjSession.cdgimnasio, Convert.ToInt32(idCuadreCaja), ObjCaja))
            {
                // When neither payload deserializes to a value, the method returns false even
                // though the closing totals above were already saved.
                if ((datosOtrosCliente != null) || (datosEfectivoCliente != null))
                {
                    #region Otros Pagos
                    if (datosOtrosCliente != null)
                    {
                        // Each element becomes its own row; a fresh object is built per iteration
                        // so no values carry over from the previous entry.
                        foreach (var datosOtrosCli in datosOtrosCliente)
                        {
                            ObjOtrosPagos = new tbl_Caja_Detalle_OtrosPagos();
                            ObjOtrosPagos.cdgimnasio = ObjSession.cdgimnasio;
                            ObjOtrosPagos.medioPagoId = Convert.ToInt32(datosOtrosCli.idFormaPago);
                            ObjOtrosPagos.identificacionEmpleado = Convert.ToInt32(idcomercial);
                            // .Value takes the raw value held by the parsed JSON token before it
                            // is converted to double.
                            ObjOtrosPagos.valor = Convert.ToDouble(datosOtrosCli.valor.Value);
                            ObjOtrosPagos.tipo = "Cierre";
                            ObjOtrosPagos.idCuadreCaja = Convert.ToInt32(idCuadreCaja);

                            Boolean Guardar = objCuadreCaja.InsertarOtrosPagosCierre(ObjSession.cdgimnasio, ObjOtrosPagos);
                        }
                    }

                    #endregion
                    #region Efectivo
                    if (datosEfectivoCliente != null)
                    {
                        // Each element describes one cash denomination: its id, how many pieces
                        // were counted and the subtotal the client computed.
                        foreach (var datosEfectivoCli in datosEfectivoCliente)
                        {
                            ObjDetalleEfectivo = new tbl_Caja_Detalle_Efectivo();
                            ObjDetalleEfectivo.cdgimnasio = ObjSession.cdgimnasio;
                            ObjDetalleEfectivo.DenominacionID = Convert.ToInt32(datosEfectivoCli.IdDenominacion);
                            ObjDetalleEfectivo.identificacionEmpleado = Convert.ToInt32(idcomercial);
                            ObjDetalleEfectivo.cantidad = Convert.ToInt32(datosEfectivoCli.cantidad.Value);
                            ObjDetalleEfectivo.subtotal = Convert.ToDouble(datosEfectivoCli.Subtotal.Value);
                            ObjDetalleEfectivo.tipo = "Cierre";
                            ObjDetalleEfectivo.idCuadreCaja = Convert.ToInt32(idCuadreCaja);

                            Boolean Guardar = objCuadreCaja.InsertarEfectivoApertura(ObjSession.cdgimnasio, ObjDetalleEfectivo);
                        }
                    }

                    #endregion

                    // True is returned once both loops finish, whatever the individual insert
                    // calls return.
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }

}
