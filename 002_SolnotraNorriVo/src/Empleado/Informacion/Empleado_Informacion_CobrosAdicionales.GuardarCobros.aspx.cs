/*
 * Saves an additional charge that the employee information page posts as JSON. A static web method
 * reads the employee session, turns the loosely typed JSON fields into a gim_cobros_adicionales
 * record, then updates the existing charge or inserts a new one through CobrosAdicionalesBll.
 * Update or insert depends on whether the charge number is found within the session's gym and
 * branch. The caller always gets a string back: empty on success, or text that starts with
 * "Error," followed by a reason.
 */
namespace Solnotra.NorriVo.Empleado.Informacion
{
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Session;
    using Solnotra.NorriVo.AppCode;
    using System;
    using System.Web;
    using System.Web.Services;
    using System.Web.UI;

    public partial class Empleado_Informacion_CobrosAdicionales : Page
    {
        /// <summary>
        /// The session must hold an ObjSession under the "Empleado" key before this is called.
        /// Every failure, a lost session included, comes back as the returned error string instead
        /// of being thrown.
        /// </summary>
        [WebMethod]
        public static string guardarCobros(dynamic jsonCobros)
        {
            string respuesta;
            try
            {
                ObjSession objSession = new ObjSession();
                Funciones funciones = new Funciones();
                bool existeCobro = false;
                int nroCobro = 0;
                // The object read from the session replaces the one created above. If it is null,
                // no employee session is present, and the thrown message reaches the caller as
                // "Error,DeadSession".
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                // A missing or empty nro_cobro becomes 0, which is then looked up like any other
                // number. A value Convert.ToInt32 cannot read throws and ends in the catch.
                if (jsonCobros["nro_cobro"] != null && jsonCobros["nro_cobro"] != "")
                {
                    nroCobro = Convert.ToInt32(jsonCobros["nro_cobro"]);
                }
                else
                {
                    nroCobro = 0;
                }
                CobrosAdicionalesBll bll = new CobrosAdicionalesBll(objSession.cdgimnasio);
                // A non-null result means the charge already exists for this gym and branch, so it
                // will be updated instead of inserted.
                gim_cobros_adicionales cobroAdicionalByIdCobro = bll.GetCobroAdicionalByIdCobro2(nroCobro, objSession.cdgimnasio, objSession.IdSucursal);
                if (cobroAdicionalByIdCobro != null)
                {
                    existeCobro = true;
                }
                gim_cobros_adicionales cobro = new gim_cobros_adicionales();
                cobro.nro_cobro = nroCobro;
                cobro.detalle_cobro = (string)jsonCobros["detalle_cobro"];
                // Integer fields treat an empty string or null as 0; anything else goes through
                // Convert.ToInt32, for example "16" gives 16.
                cobro.por_iva = (jsonCobros["por_iva"] == "") ? 0 : ((jsonCobros["por_iva"] == null) ? 0 : Convert.ToInt32(jsonCobros["por_iva"]));
                cobro.cant_inicial = (jsonCobros["cant_inicial"] == "") ? 0 : ((jsonCobros["cant_inicial"] == null) ? 0 : Convert.ToInt32(jsonCobros["cant_inicial"]));
                cobro.cant_vend = (jsonCobros["cant_vend"] == "") ? 0 : ((jsonCobros["cant_vend"] == null) ? 0 : Convert.ToInt32(jsonCobros["cant_vend"]));
                // cant_final is the initial quantity minus the units already sold.
                cobro.cant_final = cobro.cant_inicial - cobro.cant_vend;
                cobro.sin_valor = Convert.ToBoolean(jsonCobros["sin_valor"]);
                cobro.sin_cantidad = Convert.ToBoolean(jsonCobros["sin_cantidad"]);
                cobro.codigo_barras = (string)jsonCobros["codigo_barras"];
                string baseCobro = (string)jsonCobros["base"];
                // Amounts have every '.' replaced by ',' before double.Parse, which reads them
                // with the current culture. For example, "1500.50" is parsed as the text
                // "1500,50".
                cobro.@base = (baseCobro == "") ? 0.0 : ((baseCobro == null) ? 0.0 : double.Parse(baseCobro.Replace(".", ",")));
                string valorCobro = (string)jsonCobros["valor_cobro"];
                cobro.valor_cobro = (valorCobro == "") ? 0.0 : ((valorCobro == null) ? 0.0 : double.Parse(valorCobro.Replace(".", ",")));
                cobro.locker = Convert.ToBoolean(jsonCobros["locker"]);
                cobro.dias_locker = Convert.ToInt32(jsonCobros["dias_locker"]);
                // The modified flag is set to 1 on both insert and update.
                cobro.cobro_adi_modificado = 1;
                cobro.pla_cod_cuenta = (string)jsonCobros["pla_cod_cuenta"];
                if (existeCobro)
                {
                    // An update keeps the branch already stored on the record. Only a new charge
                    // takes its branch from the session.
                    cobro.cobro_adi_sucursal = cobroAdicionalByIdCobro.cobro_adi_sucursal;
                }
                else
                {
                    cobro.cobro_adi_sucursal = objSession.IdSucursal;
                }
                cobro.cobro_adi_boolesquemapuntos = Convert.ToBoolean(jsonCobros["cobro_adi_boolesquemapuntos"]);
                cobro.cobro_adi_valorneto = (jsonCobros["cobro_adi_valorneto"] == "") ? 0 : ((jsonCobros["cobro_adi_valorneto"] == null) ? 0 : Convert.ToDouble(jsonCobros["cobro_adi_valorneto"].Replace(".", ",")));
                cobro.cobro_adi_codbar = (string)jsonCobros["cobro_adi_codbar"];
                cobro.cobro_adi_bitestado = Convert.ToBoolean(jsonCobros["cobro_adi_bitestado"]);
                cobro.codigo_producto_interfaz_contable = (string)jsonCobros["codigo_producto_interfaz_contable"];
                cobro.cuenta_contable = (string)jsonCobros["cuenta_contable"];
                cobro.cobro_adi_bitentrenamiento = Convert.ToBoolean(jsonCobros["cobro_adi_bitentrenamiento"]);
                cobro.clasificacion_cobro = Convert.ToInt32(jsonCobros["clasificacion_cobro"]);
                // On every save, bits_replica is filled with thirty '1' characters and
                // bool_modificado_replica is set to true.
                cobro.bits_replica = "111111111111111111111111111111";
                cobro.bool_modificado_replica = true;
                // The gym code always comes from the session, never from the JSON.
                cobro.cdgimnasio = objSession.cdgimnasio;
                cobro.bitReactivation = Convert.ToBoolean(jsonCobros["bitReactivation"]);
                cobro.bitApportionmentRate = Convert.ToBoolean(jsonCobros["bitApportionmentRate"]);
                cobro.CashingsHealthCare = Convert.ToBoolean(jsonCobros["CashingsHealthCare"]);
                // These text fields call ToString() directly, with none of the empty or null
                // handling the numeric fields get.
                cobro.Centro_de_costos_1 = jsonCobros["strCentroCostosUno"].ToString();
                cobro.Centro_de_costos_2 = jsonCobros["strCentroCostosDos"].ToString();
                cobro.Centro_de_costos_3 = jsonCobros["strCentroCostosTres"].ToString();
                cobro.Clave_de_Productos_y_Servicios = jsonCobros["strClaveProductosYServicios"].ToString();
                cobro.UnidadMedicion = jsonCobros["UnidadMedicion"].ToString();
                // Update and Insert report success as a bool. Success returns an empty string;
                // failure returns a fixed message after the "Error," prefix.
                if (existeCobro)
                {
                    if (bll.Update(cobro))
                    {
                        return string.Empty;
                    }
                    return "Error,No se pudo actualizar el cobro";
                }
                if (bll.Insert(cobro))
                {
                    return string.Empty;
                }
                respuesta = "Error,No se pudo insertar el cobro";
            }
            catch (Exception exception)
            {
                // Any exception becomes "Error," followed by its message, whether it comes from
                // the session check, a conversion or the data layer.
                respuesta = "Error," + exception.Message;
            }
            return respuesta;
        }
    }
}
