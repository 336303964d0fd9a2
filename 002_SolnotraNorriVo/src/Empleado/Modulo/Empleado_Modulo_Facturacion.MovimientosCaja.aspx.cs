/*
 * Page methods called by client script to open an employee's cash register, read back its opening
 * data, and add, delete and list cash movements on it. Each method reads the employee session from
 * the "Empleado" key. If the session is missing it throws an exception with the text
 * "DeadSession". Otherwise it builds a CuadreCajaBLL scoped to the session's cdgimnasio. abrirCaja
 * creates the register and returns its id, and that id is the idCuadreCaja the other methods take
 * to attach, delete or list movements. String arguments go through Convert, so non-numeric text
 * raises a format exception before anything is saved.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Security;
using NorriVo.Core.Session;

using System.Linq.Expressions;
using System.ServiceModel;
using Openpay;
using Newtonsoft.Json;
using Microsoft.CSharp.RuntimeBinder;

using NorriVo.Core.Entidades;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using System.Drawing.Printing;
using System.Drawing.Imaging;
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Inserts the register header first and writes the per-denomination cash rows only after
        /// an id comes back, because each row carries that id in idCuadreCaja. Returns 0 when the
        /// insert yields 0, and then no detail rows are written. Otherwise it returns the new id
        /// whether or not denominations were stored.
        /// </summary>
        [WebMethod]
        public static int abrirCaja(string JSON_DatosDenominacion, string nombreComercial, string idcomercial, string valorTotal, string chkDenominacion)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            // The JSON is parsed dynamically, and each element must expose DenominacionID,
            // identificacionEmpleado, cantidad and subtotal with a Value, as the loop below reads
            // them. Parsing happens even when chkDenominacion is false, so the text must still be
            // parseable.
            dynamic datosDenominacion = JsonConvert.DeserializeObject(JSON_DatosDenominacion);

            CuadreCajaBLL blCuadreCaja = new CuadreCajaBLL(session.cdgimnasio);
            tbl_Caja_Empleado cajaApertura = new tbl_Caja_Empleado();
            tbl_Caja_Detalle_Efectivo detalleEfectivo = new tbl_Caja_Detalle_Efectivo();

            cajaApertura.cdgimnasio = session.cdgimnasio;
            cajaApertura.nombreEmpleado = nombreComercial;
            cajaApertura.identificacionEmpleado = Convert.ToInt32(idcomercial);
            cajaApertura.fechaAperturaCaja = DateTime.Now;
            // The closing date is set to one day before the opening time, and the closing totals,
            // other payment means and invoice figures are left null.
            cajaApertura.fechaCierreCaja = DateTime.Now.AddDays(-1);
            cajaApertura.totalCajaApertura = Convert.ToDouble(valorTotal);
            cajaApertura.totalCierreApertura = null;
            cajaApertura.totalEfectivoApertura = Convert.ToDouble(valorTotal);//Cuando es denominacion, por defecto coloca el mismo valor del total
            cajaApertura.totalEfectivoCierre = null;
            cajaApertura.totalOtrosMediosPago = null;
            cajaApertura.factura_ValorTotal = null;
            cajaApertura.cantidad_factura_total = null;
            // Convert.ToBoolean parses the string, so chkDenominacion must be "true" or "false" in
            // any letter case; other non-null text throws.
            cajaApertura.bitAgregarEfectivoDenominacion = Convert.ToBoolean(chkDenominacion);
            cajaApertura.intSucursal = session.IdSucursal;

            int idResult = blCuadreCaja.InsertAbrirCajaEmpleado(session.cdgimnasio, cajaApertura);

            if (idResult == 0)
            {
                return 0;
            }
            else
            {
                if (Convert.ToBoolean(chkDenominacion))
                {
                    foreach (var item in datosDenominacion)
                    {
                        detalleEfectivo.cdgimnasio = session.cdgimnasio;
                        detalleEfectivo.DenominacionID = Convert.ToInt32(item.DenominacionID.Value);
                        detalleEfectivo.identificacionEmpleado = Convert.ToInt32(item.identificacionEmpleado.Value);
                        detalleEfectivo.cantidad = Convert.ToInt32(item.cantidad.Value);
                        detalleEfectivo.subtotal = Convert.ToDouble(item.subtotal.Value);
                        detalleEfectivo.tipo = "Apertura";
                        detalleEfectivo.idCuadreCaja = idResult;

                        bool resultado = blCuadreCaja.InsertarEfectivoApertura(session.cdgimnasio, detalleEfectivo);
                    }
                    return idResult;
                }
                else
                {
                    return idResult;
                }
            }
           
        }


        /// <summary>
        /// Finds the register for the employee id in the session's gym and branch, then its cash
        /// detail rows, and copies both into the tblCajaApertura and tblCajaAperturaEfectivo shapes
        /// returned to the caller. Returns null when no register is found, and then the detail
        /// query never runs.
        /// </summary>
        [WebMethod]
        public static tblCajaApertura consultarDatosCaja(string nombreComercial, string idcomercial)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            CuadreCajaBLL blCuadreCaja = new CuadreCajaBLL(session.cdgimnasio);
            tbl_Caja_Empleado cajaApertura = new tbl_Caja_Empleado();
            List<tblCajaAperturaEfectivo> detalle = new List<tblCajaAperturaEfectivo>();

            cajaApertura = blCuadreCaja.consultarDatosCaja(session.cdgimnasio,Convert.ToInt32(idcomercial),session.IdSucursal);

            if (cajaApertura != null)
            {
                detalle = blCuadreCaja.consultarDetalleEfectivoApertura(session.cdgimnasio, Convert.ToInt32(idcomercial), cajaApertura.idCuadreCaja);
            }
            else
            {
                return null;
            }

            List<tblCajaAperturaEfectivo> detalleReturn = new List<tblCajaAperturaEfectivo>();
            tblCajaAperturaEfectivo detalleEfectivo = new tblCajaAperturaEfectivo();
            tblCajaApertura cajaApertura_Return = new tblCajaApertura();

            foreach (var item in detalle)
            {
                detalleEfectivo.idDetalleEfectivo = item.idDetalleEfectivo;
                detalleEfectivo.DenominacionDescripcion = item.DenominacionDescripcion;
                detalleEfectivo.cdgimnasio = item.cdgimnasio;
                detalleEfectivo.DenominacionID = item.DenominacionID;
                detalleEfectivo.identificacionEmpleado = item.identificacionEmpleado;
                detalleEfectivo.cantidad = item.cantidad;
                detalleEfectivo.subtotal = item.subtotal;
                detalleEfectivo.tipo = item.tipo;
                detalleEfectivo.idCuadreCaja = item.idCuadreCaja;

                detalleReturn.Add(detalleEfectivo);
                // A fresh object after each Add keeps every list entry distinct. Without it, every
                // entry would be the same instance holding the last row's values.
                detalleEfectivo = new tblCajaAperturaEfectivo();
            }

            cajaApertura_Return.idCuadreCaja = cajaApertura.idCuadreCaja;
            cajaApertura_Return.cdgimnasio = cajaApertura.cdgimnasio;
            cajaApertura_Return.nombreEmpleado = cajaApertura.nombreEmpleado;
            cajaApertura_Return.identificacionEmpleado = cajaApertura.identificacionEmpleado;
            cajaApertura_Return.fechaAperturaCaja = cajaApertura.fechaAperturaCaja;
            cajaApertura_Return.fechaCierreCaja = cajaApertura.fechaCierreCaja;
            cajaApertura_Return.totalCajaApertura = cajaApertura.totalCajaApertura;
            cajaApertura_Return.totalCierreApertura = cajaApertura.totalCierreApertura;
            cajaApertura_Return.totalEfectivoApertura = cajaApertura.totalEfectivoApertura;
            cajaApertura_Return.totalEfectivoCierre = cajaApertura.totalEfectivoCierre;
            cajaApertura_Return.totalOtrosMediosPago = cajaApertura.totalOtrosMediosPago;
            cajaApertura_Return.factura_ValorTotal = cajaApertura.factura_ValorTotal;
            cajaApertura_Return.cantidad_factura_total = cajaApertura.cantidad_factura_total;
            cajaApertura_Return.bitAgregarEfectivoDenominacion = cajaApertura.bitAgregarEfectivoDenominacion;

            // The list is empty when the register has no cash detail rows, for example when it was
            // opened without denominations.
            cajaApertura_Return.listCajaAperturaEfectivo = detalleReturn;

            return cajaApertura_Return;

        }

        /// <summary>
        /// Saves one movement on the register given by idCuadreCaja and returns the integer the BLL
        /// reports. medioPagoMov must be a numeric payment method id and valorMovimiento a number.
        /// </summary>
        [WebMethod]
        public static int guardarMovimientoCaja(string nombreComercial, string idcomercial, string valorMovimiento, string medioPagoMov, string TipoGasto, string MotivoCol, string idCuadreCaja)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            CuadreCajaBLL blCuadreCaja = new CuadreCajaBLL(session.cdgimnasio);
            tbl_Caja_Movimientos movimiento = new tbl_Caja_Movimientos();

            movimiento.cdgimnasio = session.cdgimnasio;
            movimiento.valorMovimiento = Convert.ToDouble(valorMovimiento);
            movimiento.identificacionEmpleado = Convert.ToInt32(idcomercial);
            movimiento.metodoPagoId = Convert.ToInt32(medioPagoMov);
            movimiento.tipo = TipoGasto;
            movimiento.motivo = MotivoCol;
            movimiento.idCuadreCaja = Convert.ToInt32(idCuadreCaja);

            return blCuadreCaja.guardarMovimientoCaja(session.cdgimnasio, movimiento);
        }

        /// <summary>
        /// Removes a movement through the guardarMovimientoCaja overload that takes a movement id
        /// and a register id, and returns its boolean result.
        /// </summary>
        [WebMethod]
        public static bool borrarFilaMovimiento(string nombreComercial, string idcomercial, string idMovimiento, string idCuadreCaja)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            CuadreCajaBLL blCuadreCaja = new CuadreCajaBLL(session.cdgimnasio);

            return blCuadreCaja.guardarMovimientoCaja(session.cdgimnasio, Convert.ToInt32(idMovimiento), Convert.ToInt32(idCuadreCaja));
        }

        /// <summary>
        /// Lists the movements for the employee id and register id within the session's gym.
        /// </summary>
        [WebMethod]
        public static List<eMovimientoCajaEmpleado> consultarMovimientosCaja(string nombreComercial, string idcomercial, string idCuadreCaja)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                throw new Exception("DeadSession");

            CuadreCajaBLL blCuadreCaja = new CuadreCajaBLL(session.cdgimnasio);

            return blCuadreCaja.consultarMovimientosCaja(session.cdgimnasio, Convert.ToInt32(idcomercial), Convert.ToInt32(idCuadreCaja));
        }
    }
}
